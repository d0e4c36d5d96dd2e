/*
 * Builds a random job candidate when the object starts. It picks one of three jobs and rolls a
 * level from the player's matching skill value in PlayerPrefs. Daily progress, daily score, daily
 * feeling loss and monthly price then come from per-job tables with random spread. The values are
 * shown in the Text fields and stored in the static InterviewInfo as a seven-field slash-separated
 * string, which GetPrice reads and whose layout matches the member strings that Studio and
 * StudioMemberInfo read by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class StudioInterviewInfo : MonoBehaviour
{
    /// <summary>
    /// Base monthly prices; the level then adds a spread of up to ±1000, ±2000 or ±3000 for low,
    /// mid and high.
    /// </summary>
    public static int price_LowJob = 5000;
    public static int price_MidJob = 10000;
    public static int price_HighJob = 20000;
    public static int feeling_High = 6;
    public static int feeling_Mid = 4;
    public static int feeling_Low = 2;
    public static int MaxScore = 300000;
    private static string low_level = "初级";
    private static string mid_level = "中级";
    private static string high_level = "高级";


    public Text JobLevel;
    public Text ProgressAbility;
    public Text ScoreAbility;
    public Text Feeling;
    public Text Price;

    #region 面试productinfo
    /// <summary>
    /// Fields in order: level plus job, progress, score, feeling, price, 100, 0.
    /// </summary>
    public static string InterviewInfo = "";
    #endregion
    private string[] Jobs = { "程序员", "设计师", "策划" };
    void Start()
    {
        var parentTransfrom = transform.parent;
        // When the parent already has more than one child, its first child is destroyed, so
        // earlier cards do not pile up.
        if (parentTransfrom.childCount > 1)
        {
            Destroy(parentTransfrom.GetChild(0).gameObject);
        }
        CauculateInfo();
        print(InterviewInfo);
    }

    void CauculateInfo()
    {
        // Random.Range with int arguments excludes the maximum, so the index is 0, 1 or 2.
        string job = Jobs[Random.Range(0, Jobs.Length)];
        string level = "";
        int progressAbility = 0;
        int price = 0;
        int score = 0;
        int feeling = 0;
        if (job == Jobs[0])
        {
            level = CauculateLevel(PlayerPrefs.GetInt("Coding"));
            if (level == high_level)
            {
                // Random.Range(-2, 3) yields -2 to 2, so a high-level programmer gets 13 to 17
                // progress.
                progressAbility = 15 + Random.Range(-2, 3);
                price = price_HighJob + Random.Range(-3000, 3001);
                score = 5000 + Random.Range(-1000, 1001);
                feeling = feeling_High;
            }
            else if (level == mid_level)
            {
                progressAbility = 10 + Random.Range(-1, 2);
                price = price_MidJob + Random.Range(-2000, 2001);
                score = 2000 + Random.Range(-500, 501);
                feeling = feeling_Mid;
            }
            else if (level == low_level)
            {
                progressAbility = 5 + Random.Range(-1, 2);
                price = price_LowJob + Random.Range(-1000, 1001);
                score = 1000 + Random.Range(-200, 201);
                feeling = feeling_Low;
            }
        }
        else if (job == Jobs[1])
        {
            level = CauculateLevel(PlayerPrefs.GetInt("Art"));
            if (level == high_level)
            {
                progressAbility = 3;
                price = price_HighJob + Random.Range(-3000, 3001);
                score = 20000 + Random.Range(-3000, 3001);
                feeling = feeling_High;
            }
            else if (level == mid_level)
            {
                progressAbility = 2;
                price = price_MidJob + Random.Range(-2000, 2001);
                score = 10000 + Random.Range(-2000, 2001);
                feeling = feeling_Mid;
            }
            else if (level == low_level)
            {
                progressAbility = 1;
                price = price_LowJob + Random.Range(-1000, 1001);
                score = 5000 + Random.Range(-1000, 1001);
                feeling = feeling_Low;
            }
        }
        else if (job == Jobs[2])
        {

            level = CauculateLevel(PlayerPrefs.GetInt("Plan"));
            if (level == high_level)
            {
                progressAbility = 8 + Random.Range(-1, 2);
                price = price_HighJob + Random.Range(-3000, 3001);
                score = 10000 + Random.Range(-2000, 2001);
                feeling = feeling_High;
            }
            else if (level == mid_level)
            {
                progressAbility = 5 + Random.Range(-1, 2);
                price = price_MidJob + Random.Range(-2000, 2001);
                score = 6000 + Random.Range(-1100, 1101);
                feeling = feeling_Mid;
            }
            else if (level == low_level)
            {
                progressAbility = 3 + Random.Range(-1, 2);
                price = price_LowJob + Random.Range(-1000, 1001);
                score = 3000 + Random.Range(-550, 551);
                feeling = feeling_Low;
            }

        }
        // The level prefix forms strings such as "高级程序员", which StudioMemberInfo compares exactly
        // to show its ask buttons.
        job = level + job;
        JobLevel.text = job;
        ProgressAbility.text = "每日增加" + progressAbility + "开发进度";
        ScoreAbility.text = "每日增加" + score + "分数(单项目最多" + MaxScore + "分)";
        Feeling.text = "每日减少" + feeling + "的好感度";
        Price.text = "月薪" + price + "￥";
        // The fixed 100 is field 5, which Studio shows and GiveBonus raises; the 0 is field 6,
        // which StudioMemberInfo shows as the score already added.
        InterviewInfo = job + "/" + progressAbility + "/" + score + "/" + feeling
            + "/" + price + "/" + 100 + "/" + 0;
    }


    public static string CauculateLevel(int propertyValue)
    {
        // The chances grow with the skill value. At 500, high is 10%, mid is 40% and low is 50%;
        // at 1000, high is 20% and mid is 80%; from 5000 up, rand never exceeds ifhigh.
        float ifhigh = 0.0002f * propertyValue;
        float ifmid = 0.001f * propertyValue;
        float rand = Random.value;
        if (rand <= ifhigh)
        {
            return high_level;
        }
        else if (rand <= ifmid)
        {
            return mid_level;
        }
        else
        {
            return low_level;
        }
    }

    public static int GetPrice()
    {
        // Field 4 is the price; when InterviewInfo is empty, the split has one element and this
        // index throws.
        return int.Parse(InterviewInfo.Split('/')[4]);
    }
}
