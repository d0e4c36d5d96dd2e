/*
 * Places a character by the in-game hour. Index i of the parallel arrays TimeForBehaviorStart,
 * TimeForBehaviorEnd, controller, Postion, GoShowForEvent, NameCanvas and GoNotShowForEvent
 * together describe one behaviour slot, so every array needs an element for each slot. ShowAi runs
 * on start and can be called again. It applies, in array order, each slot whose hour window
 * contains the current hour, so a later matching slot overrides an earlier one. When TimeNotShow
 * has entries, a matching weekday and hour range hides all children instead.
 */
using UnityEngine;

public class PeopleAi : MonoBehaviour
{
    public GameObject[] Postion;
    public RuntimeAnimatorController[] controller;
    public int[] TimeForBehaviorStart;
    public int[] TimeForBehaviorEnd; 
    public GameObject[] GoShowForEvent;
    public GameObject[] GoNotShowForEvent;
    public GameObject[] NameCanvas;

    public string[] TimeNotShow;//周几几点到几点不显示

    private void Start()
    {
        ShowAi();
    }
    public void ShowAi()
    {
        string today = DayTimeWeek.GetWeek();
        // With no TimeNotShow entries the children are never hidden here; only the slot matching
        // runs.
        if (TimeNotShow.Length == 0)//特殊情况
        {
            int time = DayTimeWeek.GetTime_H();
            for (int i = 0; i < TimeForBehaviorStart.Length; i++)
            {
                int start = TimeForBehaviorStart[i];
                int end = TimeForBehaviorEnd[i];
                bool ifNeedShow = false;
                // Windows are half-open: start 8, end 12 matches hours 8 to 11.
                if (start < end)
                {
                    if (time>= start && time < end)
                    {
                        ifNeedShow = true;
                    }
                }
                // A start after the end wraps past midnight: start 22, end 6 matches 22 and later,
                // or 0 to 5. Equal start and end never match.
                if (start > end)
                {
                    if (time >= start && time <= 24 || (time < end && time >= 0))
                    {
                        ifNeedShow = true;
                    }
                }
                if (ifNeedShow)
                {
                    // A null controller keeps the current Animator controller. Position comes from
                    // the slot's marker, while rotation is set on the first child only.
                    if (controller[i] != null)
                    {
                        gameObject.GetComponent<Animator>().runtimeAnimatorController = controller[i];
                    }
                    transform.position = Postion[i].transform.position;
                    transform.GetChild(0).rotation = Postion[i].transform.rotation;
                    ShowGoByIndex(GoShowForEvent,i);
                    ShowGoByIndex(NameCanvas, i);
                    GoNotShowByIndex(GoNotShowForEvent,i);
                }
            }
            return;
        }
        // Each entry is "week/start/end". The week must equal the string GetWeek returns, and
        // int.Parse throws if either hour is not a number. Entries are checked in order. A
        // non-matching entry reactivates all children and reapplies the slots before the next
        // entry is checked, so a later matching entry can still hide everything.
        for (int j = 0; j < TimeNotShow.Length; j++)
        {
            string week = TimeNotShow[j].Split('/')[0];
            int start = int.Parse(TimeNotShow[j].Split('/')[1]);
            int end = int.Parse(TimeNotShow[j].Split('/')[2]);
            int time = DayTimeWeek.GetTime_H();
            if (week == today && time >= start && time < end)
            {
                // Hiding every child and returning means no slot is applied during the hidden
                // range.
                for (int x = 0; x < transform.childCount; x++)
                {
                    transform.GetChild(x).gameObject.SetActive(false);
                }
                return;
            }
            //看完时间端以后再显示，因为需要判断有没有第二段，第二段是不出现的时间
            for (int x = 0; x < transform.childCount; x++)
            {
                transform.GetChild(x).gameObject.SetActive(true);
            }
            for (int i = 0; i < TimeForBehaviorStart.Length; i++)
            {
                int behaviorStart = TimeForBehaviorStart[i];
                int behaviorEnd = TimeForBehaviorEnd[i];
                bool ifNeedShow = false;
                if (behaviorStart < behaviorEnd)
                {
                    if (time >= behaviorStart && time < behaviorEnd)
                    {
                        ifNeedShow = true;
                    }
                }
                if (behaviorStart > behaviorEnd)
                {
                    if (time >= behaviorStart && time <= 24 || (time < behaviorEnd && time >= 0))
                    {
                        ifNeedShow = true;
                    }
                }
                if (ifNeedShow)
                {
                    if (controller[i] != null)
                    {
                        gameObject.GetComponent<Animator>().runtimeAnimatorController = controller[i];
                    }
                    transform.position = Postion[i].transform.position;
                    transform.GetChild(0).rotation = Postion[i].transform.rotation;
                    ShowGoByIndex(GoShowForEvent, i);
                    ShowGoByIndex(NameCanvas, i);
                    GoNotShowByIndex(GoNotShowForEvent, i);
                }
            }

        }
    }
    /// <summary>
    /// Activates go[i] and deactivates every other non-null entry whose object name differs;
    /// entries sharing go[i]'s name are left as they are. A null go[i] deactivates all entries.
    /// </summary>
    void ShowGoByIndex(GameObject[] go, int i)
    {
        if (go[i] != null)
        {
            go[i].SetActive(true);
            for (int j = 0; j < go.Length; j++)//关闭互斥部分
            {
                if (go[j] != null && j != i && go[i].name != go[j].name)
                {
                    go[j].SetActive(false);
                }
            }
        }
        else
        {
            for (int j = 0; j < go.Length; j++)//关闭互斥部分
            {
                if (go[j] != null)
                {
                    go[j].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Mirror of ShowGoByIndex: deactivates go[i] and activates the other non-null entries with
    /// different names, or activates all of them when go[i] is null.
    /// </summary>
    void GoNotShowByIndex(GameObject[] go, int i)
    {
        if (go[i] != null)
        {
            go[i].SetActive(false);
            for (int j = 0; j < go.Length; j++)//打开互斥部分
            {
                if (go[j] != null && j != i && go[i].name != go[j].name)
                {
                    go[j].SetActive(true);
                }
            }
        }
        else
        {
            for (int j = 0; j < go.Length; j++)//打开互斥部分
            {
                if (go[j] != null)
                {
                    go[j].SetActive(true);
                }
            }
        }
    }
}
