/*
 * Shows TGSDK ads and rewards the player for watching rewarded videos, with a daily cap. Awake
 * first resets the daily counter in PlayerPrefs when the calendar day changes, then may show an
 * interstitial. Start shows or hides this object's rewarded-ad button three seconds later. The
 * button calls ShowRewardAD, whose callback adds money and increments the PlayerPrefs count that
 * IfShowAD compares against the limit.
 */
using System;
using UnityEngine;
using Together;

public class AdvertiseMent : MonoBehaviour
{
    /// <summary>
    /// Maximum rewarded ads per calendar day; IfShowAD hides the button once ADCount reaches this
    /// value.
    /// </summary>
    readonly int LimitADCount = 15;
    public const string ADCount = "ADCount";
    public const string ADDay = "ADDay";

    string chapinAdid = "YOUR_INTERSTITIAL_AD_SCENE_ID";
    string vedioAdid = "YOUR_REWARDED_VIDEO_AD_SCENE_ID";

    public MoneyProperty money;
    bool IfShowAD()
    {

        bool ad = true;
        if (PlayerPrefs.GetInt(ADCount) >= LimitADCount) ad = false;

        return ad;
    }
    void IfChangeDay()
    {
        int savedDay = PlayerPrefs.GetInt(ADDay);
        // Packs the date into one int as year*10000 + month*100 + day, so month 3, day 5 gives
        // year*10000 + 305; any difference from the saved value resets the count to 0.
        int day = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
        if (savedDay != day)
        {
            PlayerPrefs.SetInt(ADCount, 0);
            PlayerPrefs.SetInt(ADDay, day);
        }
    }

    private void Awake()
    {
        IfChangeDay();
        ShowChapin();
    }
    // Start is called before the first frame update
    void Start()
    {
        Invoke("ShowADBtn", 3);
    }
    public void ShowChapin()
    {
        try
        {
            // Interstitials are only tried when IfNewPlayer is 1, and then with about a 30% chance
            // (Random.value at most 0.3).
            if (PlayerPrefs.GetInt("IfNewPlayer") == 1)
            {
                if (UnityEngine.Random.value <= 0.3)
                {
                    if (TGSDK.CouldShowAd(chapinAdid))
                    {
                        TGSDK.ShowAd(chapinAdid);
                    }
                }


            }
        }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }
    void ShowADBtn()
    {
        try
        {
            if (IfShowAD())
            {
                if (TGSDK.CouldShowAd(vedioAdid))
                {
                    // The button is shown or hidden by scaling this object, so it stays active and
                    // its components keep running.
                    transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    transform.localScale = new Vector3(0, 0, 0);
                }

            }
            else transform.localScale = new Vector3(0, 0, 0);
        }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }
    public void ShowRewardAD()
    {
        TGSDK.ShowAd(vedioAdid);
        // AdShowSuccess is registered as the SDK's AwardVideoLoadedCallback, then a preload is
        // requested.
        TGSDK.AwardVideoLoadedCallback = AdShowSuccess;
        TGSDK.PreloadAd();

    }
    void AdShowSuccess(string name)
    {
        // Passes 100 to money.SetMoney and saves the daily count plus one.
        int adCount = PlayerPrefs.GetInt(ADCount);
        money.SetMoney(100);
        adCount++;
        PlayerPrefs.SetInt(ADCount, adCount);
    }
}
