/*
 * Keeps the game clock (year, month, day, hour, minute, weekday name and a count of hours awake)
 * in PlayerPrefs and runs everything that depends on that clock moving forward. Awake writes
 * defaults for any missing keys, then puts the date, time and weekday into UI Text fields. SetTime
 * is the one place time advances. It carries minutes into hours, hours into days, and days into
 * 30-day months and 12-month years. When a day boundary is crossed it runs the daily routines
 * (rent, studio rent, staff updates), and it runs the hourly ones (health penalties, game download
 * income) for the hours that passed. Dates travel between methods as unpadded "year-month-day"
 * strings, which the static helpers build and split.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DayTimeWeek : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key names shared with other classes; Year, Month and Day also act as the
    /// selectors that ReturnDateFromFullDate accepts.
    /// </summary>
    public const string Day = "Day", Time_H = "Time_H", Time_M = "Time_M", Week = "Week", Month = "Month", Year = "Year",
        NotSleepTime = "NotSleepTime", NotCatEatTime = "NotCatEatTime";
    public Text DayText, TimeText, WeekText;
    public Property property;
    public Text RentTimeText;
    public MoneyProperty Money;
    public GameObject CautionCanvas_Go, ExpressPoint;
    /// <summary>
    /// Scene objects refreshed on every SetTime: GoShowByTime by the current hour,
    /// GoShowRandomByTime by a coin flip, and AiPeople through their PeopleAi component.
    /// </summary>
    public GameObject[] GoShowByTime, GoShowRandomByTime, AiPeople;
    /// <summary>
    /// Weekday names in rotation order; the stored Week value must match one entry exactly, or
    /// SetTime cannot advance it.
    /// </summary>
    public static string[] Weeks = { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
    public static bool ifChangeDay_Cat = false;
    public static bool ifChangeDay_Na = false;
    public static bool ifChangeDay_LoanDay = false;
    /// <summary>
    /// SetTime sets this to true whenever at least one whole hour passes; nothing in this class
    /// sets it back to false.
    /// </summary>
    public static bool ifChangeTime = false;


    private void Awake()
    {
        // Must run before ShowText, because ShowText reads the keys that InitialTime creates on a
        // fresh save.
        InitialTime();
        ShowText();
        ShowGORandomly();

        //Call a function to fix the feeling bug
        Feeling.FixTheFeelingBug();
    }



    public static string ReturnCurrentFullDateEndWithDay()
    {
        // Reads the stored values with no zero padding, so year 1, month 3, day 7 becomes "1-3-7".
        int Day = PlayerPrefs.GetInt(DayTimeWeek.Day);
        int Month = PlayerPrefs.GetInt(DayTimeWeek.Month);
        int Year = PlayerPrefs.GetInt(DayTimeWeek.Year);
        return Year + "-" + Month + "-" + Day;
    }

    public static string ReturnCustomFullDateEndWithDay(int year, int month, int day)
    {
        // Uses the same unpadded format, so its output can be compared as text with
        // ReturnCurrentFullDateEndWithDay.
        return year + "-" + month + "-" + day;
    }

    /// <summary>
    /// Splits on '-' and returns one part as text. Year gives part 0, Month gives part 1, and any
    /// other selector gives the day part.
    /// </summary>
    public static string ReturnDateFromFullDate(string date, string whichDate)
    {
        // An empty stored date returns an empty string. It never equals a real date part, so the
        // rent comparisons simply fail to match and nothing is thrown.
        if (date == "")
        {
            return "";
        }
        string[] strings = date.Split('-');
        if (whichDate == DayTimeWeek.Year)
        {
            return strings[0];
        }
        else if (whichDate == DayTimeWeek.Month)
        {
            return strings[1];
        }
        else
        {
            return strings[2];
        }
    }


    void InitialTime()//Initial Day Time Week 
    {
        // Each default is written only when its key is absent, so an existing save keeps its
        // values. A new game starts on year 1, month 1, day 1 at 10:00 on the first weekday.
        if (!PlayerPrefs.HasKey(Day))
        {
            PlayerPrefs.SetInt(Day, 1);
        }
        if (!PlayerPrefs.HasKey(Time_H))
        {
            PlayerPrefs.SetInt(Time_H, 10);
        }
        if (!PlayerPrefs.HasKey(Time_M))
        {
            PlayerPrefs.SetInt(Time_M, 0);
        }
        if (!PlayerPrefs.HasKey(Week))
        {
            PlayerPrefs.SetString(Week, Weeks[0]);
        }
        if (!PlayerPrefs.HasKey(NotSleepTime))
        {
            PlayerPrefs.SetInt(NotSleepTime, 0);
        }
        if (!PlayerPrefs.HasKey(Month))
        {
            PlayerPrefs.SetInt(Month, 1);
        }
        if (!PlayerPrefs.HasKey(Year))
        {
            PlayerPrefs.SetInt(Year, 1);
        }
        if (!PlayerPrefs.HasKey("DrugCount"))
        {
            PlayerPrefs.SetInt("DrugCount", 10);
        }
        if (!PlayerPrefs.HasKey("DevHealth"))
        {
            PlayerPrefs.SetInt("DevHealth", 5);
        }
        // This key is tested for an empty value rather than with HasKey, so a stored empty name is
        // also replaced.
        if (PlayerPrefs.GetString("AweiName") == "")
        {
            PlayerPrefs.SetString("AweiName", "阿伟");
        }
        Game.SetGameSeason();
        Game.InitialBuildInGame();
    }


    /// <summary>
    /// Turns the stored hour and minute into zero-padded 24-hour text by parsing them as a
    /// DateTime: hour 9 and minute 5 become "9:5" and then "09:05". The parse needs an hour from 0
    /// to 23 and a minute from 0 to 59.
    /// </summary>
    string ConvertTime()
    {
        string returnstring;
        string H = PlayerPrefs.GetInt(Time_H).ToString();
        string M = PlayerPrefs.GetInt(Time_M).ToString();
        DateTime this_time = Convert.ToDateTime(H + ":" + M);
        returnstring = this_time.ToString("HH:mm");
        return returnstring;
    }


    void ShowText()//Show Day Time Week text
    {
        // Builds the date label from year, month and day, each followed by its unit character.
        string dayshow = PlayerPrefs.GetInt(DayTimeWeek.Year).ToString() + "年 " + PlayerPrefs.GetInt(DayTimeWeek.Month).ToString() + "月"+ PlayerPrefs.GetInt(DayTimeWeek.Day).ToString() + "日";
        string timeshow = ConvertTime();
        string weekshow = PlayerPrefs.GetString(Week);
        DayText.text = dayshow;
        TimeText.text = timeshow;
        WeekText.text = weekshow;
    }

    public static int GetTime_H()//get time_h
    {
        return PlayerPrefs.GetInt(Time_H);
    }

    public static int GetTime_M()
    {
        return PlayerPrefs.GetInt(Time_M);
    }

    public static int GetDay()
    {
        return PlayerPrefs.GetInt(Day);
    }
    public static string GetWeek()
    {
        return PlayerPrefs.GetString(Week);
    }

    public static int GetNotSleepTime()
    {
        // Hours counted since the counter was last reset; SleepLateForHealth adds to it on every
        // hourly pass.
        return PlayerPrefs.GetInt(NotSleepTime);
    }

    public static void SetNotSleepTime(int value)
    {
        PlayerPrefs.SetInt(NotSleepTime, value);
    }


    /// <summary>
    /// Adds the offsets to the stored clock, with at most one carry each. A minute total of 60 or
    /// more loses 60 and adds an hour; an hour total of 24 or more loses 24 and adds a day.
    /// Example: 23:50 plus (0, 20) gives M=70, so M becomes 10 and H becomes 24; then H becomes 0,
    /// the day goes up by one and changedHours is 1.
    /// </summary>
    public void SetTime(int value_H, int value_M)//when passed, set time
    {
        int _H = PlayerPrefs.GetInt(Time_H), _M = PlayerPrefs.GetInt(Time_M);
        int H = _H + value_H, M = _M + value_M;
        int Day = PlayerPrefs.GetInt(DayTimeWeek.Day);
        // changedHours is the hour offset plus one if the minutes carried; it feeds the hourly
        // effects below, so a minutes-only step without a carry passes 0.
        int changedHours = value_H;
        if (value_H >= 1)
        {
            ifChangeTime = true;
        }
        if (M >= 60)
        {
            M -= 60;
            H++;
            ifChangeTime = true;
            changedHours++;
        }
        if (H >= 24)
        {
            H -= 24;
            Day++;
            // Months are 30 days long. Game.SetGameSeason runs here, before the new month and year
            // are saved.
            if (Day > 30)
            {
                Game.SetGameSeason();

                Day = 1;
                int Month = PlayerPrefs.GetInt(DayTimeWeek.Month);
                Month++;
                if (Month > 12)
                {
                    Month = 1;

                    int Year = PlayerPrefs.GetInt(DayTimeWeek.Year);
                    Year++;
                    PlayerPrefs.SetInt(DayTimeWeek.Year, Year);
                }
                PlayerPrefs.SetInt(DayTimeWeek.Month, Month);
            }
            PlayerPrefs.SetInt(DayTimeWeek.Day, Day);
            // Finds the current weekday's index and stores the next name, wrapping from the last
            // entry to the first. The local week is not reassigned, so only one step happens; an
            // unmatched name leaves the weekday unchanged.
            string week = PlayerPrefs.GetString(Week);
            for (int i = 0; i < Weeks.Length; i++)
            {
                if (week == Weeks[i])
                {
                    int newday = i;
                    newday++;
                    if (newday > Weeks.Length - 1)
                    {
                        newday = 0;
                    }
                    PlayerPrefs.SetString(Week, Weeks[newday]);
                }
            }
            // Runs after the new date is saved, so the rent checks compare against the day just
            // reached.
            ActionWhenDayPassed();
        }
        // The new hour and minute are saved before the refreshes below, so ShowText and the
        // hour-based objects read the updated clock.
        PlayerPrefs.SetInt(Time_H, H);
        PlayerPrefs.SetInt(Time_M, M);
        ShowGOByTime(H);
        ShowGORandomly();
        ShowAiPeople();
        ActionWhenPassedHours(changedHours);
        ShowText();
        ShowExpress();
    }


    /// <summary>
    /// Adds days and carries into at most one month when the result passes 30. Example: day 28 plus
    /// 5 gives 33, which becomes day 3 of the next month. The clock and the weekday are left
    /// unchanged.
    /// </summary>
    public static void SetDay(int value)//set day only for year test
    {
        int day = PlayerPrefs.GetInt(Day) + value;
        if (day > 30)
        {
            day -= 30;
            int month = PlayerPrefs.GetInt(DayTimeWeek.Month);
            month++;
            if (month > 12)
            {
                month = 1;

                int year = PlayerPrefs.GetInt(DayTimeWeek.Year);
                year++;
                PlayerPrefs.SetInt(DayTimeWeek.Year, year);
            }
            PlayerPrefs.SetInt(DayTimeWeek.Month, month);
        }
        PlayerPrefs.SetInt(Day, day);
    }

    //Called when Hours Passed
    void ActionWhenPassedHours(int changedHours)
    {
        // Each call gets the same hour count, which can be 0. The first three calls do nothing
        // when it is 0.
        LowCleanForHealth(changedHours);
        SleepLateForHealth(changedHours);
        CaculateGamePlatformInfo(changedHours);
        Game.IncreaseDownloadForInitialBuildInGame(changedHours);
    }

    void ActionWhenDayPassed()
    {
        // Daily order: home health, market flag, marketing countdown, publisher state, rent,
        // studio rent, then studio staff.
        RenterHomeForHealth();
        SetCanMarket();
        Game.DecreaseMarketingDay();
        GameSoldPage.PublisherNotMad();
        PayRent();
        PayStudioRent();
        ChangeStatusForMembersByday();
    }


    /// <summary>
    /// Below zero but not below -100, cleanliness costs 1 health per hour; below -100 it costs 2
    /// per hour. Example: clean -150 over 3 hours gives -6.
    /// </summary>
    void LowCleanForHealth(int changedHours)
    {
        int clean = Property.Get("Clean");
        if (clean < 0 && clean >= -100 && changedHours > 0)
        {
            property.Set("Healthy", -changedHours);
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
        }
        if (clean < -100 && changedHours > 0)
        {
            property.Set("Healthy", -changedHours * 2);
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
        }
    }

    /// <summary>
    /// Uses a 16-hour awake threshold. Crossing it charges only the hours past 16: a counter of 14
    /// plus 5 hours reaches 19, so health drops by 3. Reaching exactly 16 charges 0 but still shows
    /// the warning. Once at 16 or more, every passed hour costs 1. The counter grows whenever hours
    /// pass.
    /// </summary>
    void SleepLateForHealth(int changedHours)
    {
        int notsleeptime = GetNotSleepTime();
        if (changedHours > 0)
        {
            int value = 0;
            if (notsleeptime < 16 && (changedHours + notsleeptime) >= 16)
            {
                value = 16 - (changedHours + notsleeptime);
                property.Set("Healthy", value);
                CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");
            }
            if (notsleeptime >= 16)
            {
                value = -changedHours;
                property.Set("Healthy", value);
                CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");

            }
            notsleeptime += changedHours;
            SetNotSleepTime(notsleeptime);
            print(notsleeptime);
        }
    }

    /// <summary>
    /// Once a day, BadHome costs 1 health, GoodHome adds 1, and any other value has no effect.
    /// </summary>
    void RenterHomeForHealth()
    {
        string homemodel = PlayerPrefs.GetString("HomeModel");
        if (homemodel == "BadHome")
        {
            property.Set("Healthy", -1);
        }
        else if (homemodel == "GoodHome")
        {
            property.Set("Healthy", 1);
        }
    }

    void ShowExpress()
    {
        // ExpressPoint may be left unassigned in a scene; without it this step is skipped.
        if (ExpressPoint)
        {
            ExpressPoint.GetComponent<ExpressPoint>().ShowExpress();
        }
    }

    void ShowGOByTime(int time_h)
    {
        // Each entry must carry a GoShowTimeH component. That component decides visibility from
        // its own start hour, end hour and excluded days, given the current hour.
        for (int i = 0; i < GoShowByTime.Length; i++)
        {
            GameObject t = GoShowByTime[i];
            int starttime = t.GetComponent<GoShowTimeH>().StartShowTime;
            int endtime = t.GetComponent<GoShowTimeH>().EndShowTime;
            string[] notshowday = t.GetComponent<GoShowTimeH>().TheDayNotShow;
            t.GetComponent<GoShowTimeH>().Show(starttime, endtime, time_h, notshowday, t);
        }
    }

    void ShowGORandomly()
    {
        for (int i = 0; i < GoShowRandomByTime.Length; i++)
        {
            // Integer Random.Range excludes the upper bound, so it returns 1 or 2. Each object is
            // therefore shown with even odds, rolled again on Awake and on every SetTime.
            if (UnityEngine.Random.Range(1, 3) == 1)
            {
                GoShowRandomByTime[i].SetActive(true);
            }
            else
            {
                GoShowRandomByTime[i].SetActive(false);
            }
        }
    }
    void ShowAiPeople()
    {
        // AiPeople may be null; each element that is present must have a PeopleAi component.
        if (AiPeople != null)
        {
            for (int i = 0; i < AiPeople.Length; i++)
            {
                AiPeople[i].GetComponent<PeopleAi>().ShowAi();
            }
        }
    }


    void SetCanMarket()
    {
        // Copies Market.canMarket into the AweiMarketInfo key once per day.
        PlayerPrefs.SetInt("AweiMarketInfo", Market.canMarket);
    }


    /// <summary>
    /// Games are stored as "GameInfo1" through "GameInfo" plus GameAmount, each a '/'-separated
    /// record. This method reads field 2 (name), field 3, field 4 (a running total updated here),
    /// field 5 (price percent) and field 6. Missing numbers are skipped. Balance, downloads and
    /// fans are summed in locals and written once after the loop.
    /// </summary>
    void CaculateGamePlatformInfo(int changedHours)
    {
        if (changedHours > 0)
        {
            int myBalance = PlayerPrefs.GetInt("MyBalance");
            int allDownload = PlayerPrefs.GetInt("AllDownLoad");
            int fans = PlayerPrefs.GetInt("Fans");
            int gameamount = PlayerPrefs.GetInt("GameAmount");
            string key = "";
            string[] strings = new string[0];
            for (int game = 1; game <= gameamount; game++)
            {
                key = "GameInfo" + game;
                if (PlayerPrefs.HasKey(key))
                {
                    int increaseDownload = 0;
                    int increaseFans = 0;
                    int newslotday = 0;
                    string save = "";
                    strings = PlayerPrefs.GetString(key).Split('/');
                    string gameName = strings[2];
                    int timeNumber = int.Parse(strings[3]);
                    int slotDayNumber = int.Parse(strings[4]);
                    int GamePricePercent = 0;
                    // If field 5 does not parse, it is reset to "0" both in the save and in the
                    // local array, so this game earns nothing on this pass.
                    try
                    {
                        GamePricePercent = int.Parse(strings[5]);
                    }
                    catch
                    {
                        Game.SetGameOneInfoValue(key, 5, "0");
                        strings[5] = "0";
                    }

                    increaseDownload = Game.DownloadRelation(int.Parse(strings[6]),timeNumber,changedHours,gameName,GamePricePercent);
                    increaseFans = Game.GetFans(increaseDownload, timeNumber);
                    newslotday = slotDayNumber + increaseDownload;
                    allDownload += increaseDownload;
                    fans += increaseFans;
                    // Income is price percent times new downloads; for example, 3 × 40 adds 120 to
                    // MyBalance.
                    myBalance += GamePricePercent * increaseDownload;
                    strings[4] = newslotday.ToString();
                    // Rebuilds the record with '/' between fields, so every field except field 4
                    // is written back as it was read.
                    for (int i = 0; i < strings.Length; i++)
                    {
                        save += strings[i];
                        if (i != strings.Length - 1)
                        {
                            save += "/";
                        }
                    }
                    PlayerPrefs.SetString(key, save);
                }
            }
            PlayerPrefs.SetInt("MyBalance", myBalance);
            PlayerPrefs.SetInt("AllDownLoad", allDownload);
            PlayerPrefs.SetInt("Fans", fans);
        }

    }

    /// <summary>
    /// Compares today with RentDay part by part. On a match it charges Rent, with no balance check,
    /// and moves the due date one month ahead on the same day number. December rolls over to
    /// January of the next year, so "2-12-15" becomes "3-1-15". An unset RentDay never matches.
    /// </summary>
    void PayRent()
    {
        string realTime = ReturnCurrentFullDateEndWithDay();
        string realTimeYear = ReturnDateFromFullDate(realTime, DayTimeWeek.Year);
        string realTimeMonth = ReturnDateFromFullDate(realTime, DayTimeWeek.Month);
        string realTimeDay = ReturnDateFromFullDate(realTime, DayTimeWeek.Day);
        string renttime = PlayerPrefs.GetString("RentDay");
        string rentTimeYear = ReturnDateFromFullDate(renttime, DayTimeWeek.Year);
        string rentTimeMonth = ReturnDateFromFullDate(renttime, DayTimeWeek.Month);
        string rentTimeDay = ReturnDateFromFullDate(renttime, DayTimeWeek.Day);
        Debug.Log(realTime + "..." + renttime);
        if (realTimeYear == rentTimeYear && realTimeMonth == rentTimeMonth && realTimeDay == rentTimeDay)
        {
            int rent = PlayerPrefs.GetInt("Rent");
            Money.SetMoney(-rent);
            int newMonth = int.Parse(realTimeMonth) + 1;
            int newYear = int.Parse(realTimeYear);
            if (newMonth > 12)
            {
                newMonth = 1;
                newYear += 1;
            }
            string newRentDay = ReturnCustomFullDateEndWithDay(newYear, newMonth, int.Parse(realTimeDay));
            PlayerPrefs.SetString("RentDay", newRentDay);
            RentTimeText.text = newYear + "年" + newMonth + "月" + int.Parse(realTimeDay) + "日";

        }
    }

    /// <summary>
    /// Runs only when StudioStatus is 1. If money is short, the whole balance is taken, a warning
    /// is shown, Studio.CleanStudio runs, and the due date is not moved. Otherwise the rent is
    /// charged and the date advances as in PayRent.
    /// </summary>
    void PayStudioRent()
    {
        if (PlayerPrefs.GetInt("StudioStatus") == 1)
        {
            string realTime = ReturnCurrentFullDateEndWithDay();
            string realTimeYear = ReturnDateFromFullDate(realTime, DayTimeWeek.Year);
            string realTimeMonth = ReturnDateFromFullDate(realTime, DayTimeWeek.Month);
            string realTimeDay = ReturnDateFromFullDate(realTime, DayTimeWeek.Day);
            string renttime = PlayerPrefs.GetString("StudioRentTime");
            string rentTimeYear = ReturnDateFromFullDate(renttime, DayTimeWeek.Year);
            string rentTimeMonth = ReturnDateFromFullDate(renttime, DayTimeWeek.Month);
            string rentTimeDay = ReturnDateFromFullDate(renttime, DayTimeWeek.Day);
            if (realTimeYear == rentTimeYear && realTimeMonth == rentTimeMonth && realTimeDay == rentTimeDay)
            {
                int myMoney = MoneyProperty.GetMoney();
                int rent = PlayerPrefs.GetInt("StudioRent");
                if (myMoney < rent)
                {
                    Money.SetMoney(-myMoney);
                    CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "工作室倒闭了！");
                    Studio.CleanStudio();
                }
                else
                {
                    Money.SetMoney(-rent);
                    int newMonth = int.Parse(realTimeMonth) + 1;
                    int newYear = int.Parse(realTimeYear);
                    if (newMonth > 12)
                    {
                        newMonth = 1;
                        newYear += 1;
                    }
                    string newRentDay = ReturnCustomFullDateEndWithDay(newYear, newMonth, int.Parse(realTimeDay));
                    PlayerPrefs.SetString("StudioRentTime", newRentDay);

                }
            }
        }

    }

    /// <summary>
    /// Runs only while GameName_InDev holds a non-empty name. It updates each of the three member
    /// slots that has a record. The fields read are 1 (work efficiency), 2 (score added per day), 3
    /// and 5 (feeling values), 4 (reward) and 6 (total score). The studio feeling gain is computed
    /// once and shared by all members.
    /// </summary>
    public void ChangeStatusForMembersByday()
    {
        if (PlayerPrefs.GetString("GameName_InDev") != "" && PlayerPrefs.HasKey("GameName_InDev"))
        {
            string[] strings = { "StudioJobMember1", "StudioJobMember2", "StudioJobMember3" };
            int newFeeling = Studio.StudioFeelingAddByDay();
            for (int i = 0; i < strings.Length; i++)
            {
                string inforef = PlayerPrefs.GetString(strings[i]);
                if (inforef != "")
                {
                    string[] infos = inforef.Split('/');
                    int workEfficiency = int.Parse(infos[1]);
                    int scoreins = int.Parse(infos[2]);
                    int feeling = int.Parse(infos[3]);
                    int reward = int.Parse(infos[4]);
                    int memberFeeling = int.Parse(infos[5]);
                    int totalScore = int.Parse(infos[6]);
                    // Progress is read again for each member, so each member builds on the
                    // previous member's saved progress.
                    int gameProgress = PlayerPrefs.GetInt("GameProgress_InDev");
                    int finalprogress = PlayerPrefs.GetInt("GameFinalProgress");
                    int newPregress = workEfficiency + gameProgress;
                    // After the final progress is reached, members add nothing, and their feeling
                    // and leaving checks are skipped too.
                    if (gameProgress < finalprogress)
                    {
                        int newscore = PlayerPrefs.GetInt("GameScore_InDev") + scoreins;
                        PlayerPrefs.SetInt("GameScore_InDev", newscore);
                        // Progress is capped at the final value: 95 plus efficiency 10 with a
                        // final of 100 saves 100.
                        if (newPregress > finalprogress)
                        {
                            newPregress = finalprogress;
                        }
                        PlayerPrefs.SetInt("GameProgress_InDev", newPregress);
                        //升级
                        if (totalScore < StudioInterviewInfo.MaxScore)
                        {
                            totalScore += scoreins;
                            if (totalScore > StudioInterviewInfo.MaxScore)
                            {
                                totalScore = StudioInterviewInfo.MaxScore;
                            }
                        }
                        // Example: member feeling 5, shared gain 2 and field 3 value 3 give 4.
                        int newfeel = memberFeeling + newFeeling - feeling;//对比上次的刷新减去这次的刷新应当是结果。

                        // At zero or below, the member's record is deleted, their desk is freed,
                        // and studio rent is lowered by their reward.
                        if (newfeel <= 0)
                        {
                            PlayerPrefs.DeleteKey(strings[i]);
                            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "由于工作压抑一名员工离职了！");
                            Studio.AddRestJobDesk();
                            Studio.ChangeRent(-reward);
                        }
                        else
                        {
                            // Rewrites only fields 5 and 6 and keeps the others, with '/' between
                            // fields.
                            string save = "";//计算之后要替换score分数。
                            for (int x = 0; x < infos.Length; x++)
                            {
                                if (x == 5)
                                {
                                    infos[x] = newfeel.ToString();

                                }
                                if (x == 6)
                                {
                                    infos[x] = totalScore.ToString();
                                }
                                save += infos[x];
                                if (x != infos.Length - 1)
                                {
                                    save += "/";
                                }
                            }
                            PlayerPrefs.SetString(strings[i], save);
                        }
                    }
                }
            }

        }
    }



}
