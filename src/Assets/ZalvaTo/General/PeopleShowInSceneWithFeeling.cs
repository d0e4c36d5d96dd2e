/*
 * Every frame, shows this object at full scale if the owner's saved feeling status equals any
 * entry of FeelingStatusForShow, otherwise at zero scale. ifShow is cleared afterwards so it holds
 * only that frame's result.
 */
using UnityEngine;

public class PeopleShowInSceneWithFeeling : MonoBehaviour
{
    public int[] FeelingStatusForShow;
    public string Owner;
    public bool ifShow;
    void Update()
    {
        for (int i = 0; i < FeelingStatusForShow.Length; i++)
        {
            if (PlayerPrefs.GetInt(Feeling.FeelingPeopleStatusKey(Owner)) == FeelingStatusForShow[i])
            {
                ifShow = true;
            }
        }
        if (ifShow)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
        ifShow = false;
    }
}
