/*
 * Keeps delivery records in PlayerPrefs under a base key plus "ex" plus a running index, and
 * spawns an Express child for each one that is due. TaoBao obtains an index from IndexAddOne and
 * writes that record's date and content. Start spawns every due record still present, while
 * ShowExpress spawns only those not yet marked sent and plays a sound. Express.TakeExpress later
 * calls DeleteKey to remove the record. Stored dates are parsed with int.Parse, so a stored date
 * whose parts are not numeric throws when read.
 */
using System;
using UnityEngine;

public class ExpressPoint : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key of the highest index handed out. IndexAddOne moves it from 0 to 1 on the
    /// first purchase, which matches firstIndex.
    /// </summary>
    public const string ExpressIndex = "ExpressIndex";
    
    public const int firstIndex = 1;

    public const string ExpressDate = "ExpressDate";
    public const string ExpressContent = "ExpressContent";
    /// <summary>
    /// Per-record flag, set to 1 once a package object has been spawned for that record.
    /// </summary>
    public const string ExpressIfSent = "ExpressIfSent";

    /// <summary>
    /// Hour of the day from which a due package can be taken.
    /// </summary>
    private static int expressTime = 10;

    public GameObject ExpressModel;

    public Property property;
    public DayTimeWeek time;

    public GameObject KuziGo, HatGo, ShirtGo, RingGo, ShoesGo;

    public GameObject GoodChairGo, NormalChairGo;
    public GameObject BadBedGo, GoodBedGo;
    public GameObject MidComputerGo, HighComputerGo, LowComputerGo;

    private void Start()
    {
        InitialExpress();
    }

    void InitialExpress()
    {
        // Loops over every index ever issued. Deleted records fail the HasKey test and are
        // skipped, so gaps are harmless.
        int index = PlayerPrefs.GetInt(ExpressIndex);

        for (int i = firstIndex; i <= index; i++)
        {
            string date = ReturnExpressKey(ExpressDate, i);
            if (PlayerPrefs.HasKey(date))
            {
                string ifSent = ReturnExpressKey(ExpressIfSent, i);

                string getDate = PlayerPrefs.GetString(date);
                int year = int.Parse(DayTimeWeek.ReturnDateFromFullDate(getDate, "Year"));
                int month = int.Parse(DayTimeWeek.ReturnDateFromFullDate(getDate, "Month"));
                int day = int.Parse(DayTimeWeek.ReturnDateFromFullDate(getDate, "Day"));

                print("快递时间" + year + ":" + month + ":" + day + "/" + PlayerPrefs.GetInt(ReturnExpressKey(ExpressContent, i)));

                // Unlike ShowExpress, this pass ignores the sent flag, so every due record not yet
                // deleted is spawned again on each scene load.
                if (JudgeExpressCanbeTook(year, month, day))
                {
                    print(PlayerPrefs.GetInt(ReturnExpressKey(ExpressContent, i)));
                    GameObject express = Instantiate(ExpressModel, gameObject.transform);
                    PlayerPrefs.SetInt(ifSent, 1);
                    // Index and ExpressContent are set right after Instantiate, which comes before
                    // the new Express's Start reads them.
                    express.GetComponent<Express>().Index = i;

                    string key = ReturnExpressKey(ExpressContent, i);
                    int exContent = PlayerPrefs.GetInt(key);
                    print("快递的key:" + key + "...快递内容" + exContent);
                    express.GetComponent<Express>().ExpressContent = exContent;
                }
            }
        }
    }

    public void ShowExpress()
    {
        int index = PlayerPrefs.GetInt(ExpressIndex);

        for (int i = firstIndex; i <= index; i++)
        {
            string date = ReturnExpressKey(ExpressDate, i);
            if (PlayerPrefs.HasKey(date))
            {
                string ifSent = ReturnExpressKey(ExpressIfSent, i);
                // Skips records already spawned, so repeated calls do not duplicate packages.
                if (PlayerPrefs.GetInt(ifSent) == 0)
                {
                    string getDate = PlayerPrefs.GetString(date);
                    int year = int.Parse(DayTimeWeek.ReturnDateFromFullDate(getDate,"Year"));
                    int month = int.Parse(DayTimeWeek.ReturnDateFromFullDate(getDate, "Month"));
                    int day = int.Parse(DayTimeWeek.ReturnDateFromFullDate(getDate, "Day"));

                    print("快递时间" + year + ":" + month + ":" + day + "/" + PlayerPrefs.GetInt(ReturnExpressKey(ExpressContent, i)));

                    if (JudgeExpressCanbeTook(year, month, day))
                    {
                        GameObject express = Instantiate(ExpressModel, gameObject.transform);
                        PlayerPrefs.SetInt(ifSent, 1);
                        GetComponent<AudioSource>().Play();

                        express.GetComponent<Express>().Index = i;

                        int exContent = PlayerPrefs.GetInt(ReturnExpressKey(ExpressContent,i));
                        express.GetComponent<Express>().ExpressContent = exContent;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Example: ReturnExpressKey(ExpressDate, 3) gives "ExpressDateex3". DeleteKey builds the same
    /// strings inline.
    /// </summary>
    public static string ReturnExpressKey(string key, int index)
    {
        return key + "ex" + index;
    }

    public static void DeleteKey(int index)
    {
        string date = ExpressDate + "ex" + index;
        string expressContent = ExpressContent + "ex" + index;
        string ifSent = ExpressIfSent + "ex" + index;

        if (PlayerPrefs.HasKey(date))
        {
            PlayerPrefs.DeleteKey(date);
        }
        if (PlayerPrefs.HasKey(expressContent))
        {
            PlayerPrefs.DeleteKey(expressContent);
        }
        if (PlayerPrefs.HasKey(ifSent))
        {
            PlayerPrefs.DeleteKey(ifSent);
        }
    }

    /// <summary>
    /// Every branch also requires the current hour to be 10 or later. Trace: delivery on day 1,
    /// month 1, year 2, checked on that same date at hour 10; neither year nor month is greater,
    /// but 1 &gt;= 1 holds, so it returns true, while at hour 9 it returns false. A current month
    /// of 12 is compared as 0, and a current day of 30 as 0.
    /// </summary>
    static bool JudgeExpressCanbeTook(int expressYear, int expressMonth, int expressDay)
    {
        int year = PlayerPrefs.GetInt("Year");
        int h = DayTimeWeek.GetTime_H();
        if (year > expressYear && h >= expressTime)
        {
            return true;
        }
        int month = PlayerPrefs.GetInt("Month");
        if (month == 12)
        {
            month = 0;
        }
        if (month > expressMonth && h >= expressTime)
        {
            return true;
        }
        int day = PlayerPrefs.GetInt("Day");
        if (day == 30)
        {
            day = 0;
        }
        if (day >= expressDay && h >= expressTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the new index; the caller stores its record under that index.
    /// </summary>
    public static int IndexAddOne()
    {
        int index = PlayerPrefs.GetInt(ExpressIndex);
        index++;
        PlayerPrefs.SetInt(ExpressIndex, index);

        return index;
    }
}
