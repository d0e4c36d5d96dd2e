/*
 * Controls the "take home" option for the character named by Owner. On enable it is shown at full
 * scale or hidden at zero scale, and TakeHome records the character as living in the home. The
 * owner "猫" is exempt from the single-girlfriend rule kept in the IfHaveGirl key, which both the
 * visibility check and TakeHome consult.
 */
using UnityEngine;

public class FeelingPeopleShowTakeHome : MonoBehaviour
{
    public string Owner;
    public GameObject CautionCanvas_Go;
    public GameObject FlashAfterAcitve;
    private void OnEnable()
    {
        // The option is visible only when the owner's feeling status equals Feeling.FeelingGood;
        // for anyone but "猫", an existing girlfriend hides it regardless of feeling.
        if (Owner == "猫")
        {
            if (Feeling.Get(Feeling.FeelingPeopleStatusKey(Owner))== Feeling.FeelingGood)
            {
                transform.localScale= new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("IfHaveGirl") == 1)
            {
                transform.localScale = new Vector3(0, 0, 0);

            }
            else
            {
                if (Feeling.Get(Feeling.FeelingPeopleStatusKey(Owner)) == Feeling.FeelingGood)
                {
                    transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    transform.localScale = new Vector3(0, 0, 0);
                }
            }
        }
    }
    public void TakeHome()
    {
        // A home saved as BadHome blocks everyone and shows a caution before any key is written.
        if (PlayerPrefs.GetString(Home.HomeModel) == Home.BadHome)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "当前的房子无法加入宠物和女友");
            return;
        }
        if (Owner != "猫")
        {
            if (PlayerPrefs.GetInt("IfHaveGirl")==1)
            {
                CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "已经有一名女友");
                return;
            }
            PlayerPrefs.SetInt("IfHaveGirl", 1);
        }
        // Marks the owner InHome, spawns the flash prefab, and collapses the parent vertical
        // layout by clearing its ifSpread.
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Owner), Feeling.InHome);
        Instantiate(FlashAfterAcitve);
        GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
    }
}
