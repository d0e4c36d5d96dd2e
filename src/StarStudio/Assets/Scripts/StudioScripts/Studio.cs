/*
 * Runs the player's studio through PlayerPrefs keys declared as constants. On Start in the
 * "Studio" scene, it shows the creation canvas if no studio exists; otherwise it shows each bought
 * decoration or that item's name canvas. Every frame it displays the rent, the next rent date and
 * the hired members. OpenStudioBtn creates the studio and sets a starting rent due one month
 * later. Static helpers let other scripts change the rent and the free-desk counter, clear every
 * studio key, and read or edit a member's slash-separated save string by field index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Studio : MonoBehaviour
{
    /// <summary>
    /// Written to StudioRent when the studio is created.
    /// </summary>
    private int initialRentMoney = 10000;

    public const string StudioName = "StudioName";
    /// <summary>
    /// Missing or 0 means no studio; OpenStudioBtn stores 1, and StudioGoShow treats any value
    /// above 0 as an existing studio.
    /// </summary>
    public const string StudioStatus = "StudioStatus";
    public const string StudioRent = "StudioRent";
    public const string StudioRentTime = "StudioRentTime";
    public const string StudioPlants = "StudioPlants";
    public const string StudioPaints = "StudioPaints";
    public const string StudioJobDeskGo1 = "StudioJobDeskGo1";
    public const string StudioJobDeskGo2 = "StudioJobDeskGo2";
    public const string StudioJobDeskGo3 = "StudioJobDeskGo3";
    /// <summary>
    /// Each member key holds a slash-separated string in the format built by StudioInterviewInfo;
    /// an empty string means the seat is free.
    /// </summary>
    public const string StudioJobMember1 = "StudioJobMember1";
    public const string StudioJobMember2 = "StudioJobMember2";
    public const string StudioJobMember3 = "StudioJobMember3";
    public const string RestJobDesk = "RestJobDesk";
    public const string StudioMeetingRoom = "StudioMeetingRoom";
    //Decorate
    public GameObject Plants;
    public GameObject Paints;
    public GameObject JobDeskGo1;
    public GameObject JobDeskGo2;
    public GameObject JobDeskGo3;
    public GameObject MeetingRoom;
    public GameObject DecorateMeetingRoomNameCanvas;
    public GameObject DecorateJobDesk1NameCanvas;
    public GameObject DecorateJobDesk2NameCanvas;
    public GameObject DecorateJobDesk3NameCanvas;
    public GameObject Member1;
    public GameObject Member2;
    public GameObject Member3;

    public Text Member1Feeling;
    public Text Member2Feeling;
    public Text Member3Feeling;

    public GameObject DecoratePaintsNameCanvas;
    public GameObject DecoratePlantsNameCanvas;
    public GameObject StudioBtn;
    public GameObject NewStudioCanvas;
    public GameObject TipCanvas;

    public Text Rent;
    public Text RentTime;

    public MoneyProperty money;

    public GameObject CautionCanvas_Go;
    public GameObject FlashAfterAcitve;
    public InputField NameInput;
    void Start()
    {
        Initial();
        // InterviewInfo is static and so survives scene loads; clearing it here drops any
        // candidate built before this scene started.
        StudioInterviewInfo.InterviewInfo = "";
    }

    void StudioGoShow()
    {
        if (PlayerPrefs.GetInt(StudioStatus) > 0)
        {
            #region Decorate
            //plants
            if (Plants != null)
            {
                // For each decoration, a stored 1 shows the item and hides its name canvas; any
                // other value does the reverse.
                if (PlayerPrefs.GetInt(StudioPlants) == 1)
                {
                    Plants.SetActive(true);
                    DecoratePlantsNameCanvas.SetActive(false);
                }
                else
                {
                    Plants.SetActive(false);
                    DecoratePlantsNameCanvas.SetActive(true);
                }
            }
            //paints
            if (Paints != null)
            {
                if (PlayerPrefs.GetInt(StudioPaints) == 1)
                {
                    Paints.SetActive(true);
                    DecoratePaintsNameCanvas.SetActive(false);
                }
                else
                {
                    Paints.SetActive(false);
                    DecoratePaintsNameCanvas.SetActive(true);
                }
            }
            // Desks are checked in a chain: desk 2 is only looked at when desk 1 is bought, and
            // desk 3 only when desk 2 is bought; otherwise those objects keep the active state the
            // scene gave them.
            if (JobDeskGo1 != null)
            {
                if (PlayerPrefs.GetInt(StudioJobDeskGo1) == 1)
                {
                    JobDeskGo1.SetActive(true);
                    DecorateJobDesk1NameCanvas.SetActive(false);
                    if (JobDeskGo2 != null)
                    {
                        if (PlayerPrefs.GetInt(StudioJobDeskGo2) == 1)
                        {
                            JobDeskGo2.SetActive(true);
                            DecorateJobDesk2NameCanvas.SetActive(false);
                            if (JobDeskGo3 != null)
                            {
                                if (PlayerPrefs.GetInt(StudioJobDeskGo3) == 1)
                                {
                                    JobDeskGo3.SetActive(true);
                                    DecorateJobDesk3NameCanvas.SetActive(false);
                                }
                                else
                                {
                                    JobDeskGo3.SetActive(false);
                                    DecorateJobDesk3NameCanvas.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            JobDeskGo2.SetActive(false);
                            DecorateJobDesk2NameCanvas.SetActive(true);
                        }
                    }
                }
                else
                {
                    JobDeskGo1.SetActive(false);
                    DecorateJobDesk1NameCanvas.SetActive(true);
                }
            }
            if (MeetingRoom != null)
            {
                if (PlayerPrefs.GetInt(StudioMeetingRoom) == 1)
                {
                    MeetingRoom.SetActive(true);
                    DecorateMeetingRoomNameCanvas.SetActive(false);
                }
                else
                {

                    MeetingRoom.SetActive(false);
                    DecorateMeetingRoomNameCanvas.SetActive(true);
                }
            }
            #endregion
        }

    }

    void NewStudio()
    {
        // While the creation canvas is up, camera motion, the studio button and all decoration
        // name canvases are turned off; OpenStudioBtn turns them back on.
        if (PlayerPrefs.GetInt(StudioStatus) == 0)
        {
            NewStudioCanvas.SetActive(true);
            Camera.main.GetComponent<CameraMotion>().enabled = false;
            StudioBtn.SetActive(false);
            DecorateMeetingRoomNameCanvas.SetActive(false);
            DecorateJobDesk1NameCanvas.SetActive(false);
            DecorateJobDesk2NameCanvas.SetActive(false);
            DecorateJobDesk3NameCanvas.SetActive(false);
            DecoratePaintsNameCanvas.SetActive(false);
            DecoratePlantsNameCanvas.SetActive(false);
        }

    }
    void Initial()
    {
        // NewStudio runs before StudioGoShow; with no studio, StudioGoShow does nothing, so the
        // canvases NewStudio hid stay hidden.
        if (SceneManager.GetActiveScene().name == "Studio")
        {
            NewStudio();
            StudioGoShow();
        }
    }
    void Update()
    {
        // Rent and date are reread from PlayerPrefs every frame, so changes from ChangeRent or a
        // new rent date show up at once.
        Rent.text = PlayerPrefs.GetInt(StudioRent).ToString();
        string fulldate = PlayerPrefs.GetString(StudioRentTime);
        string year = DayTimeWeek.ReturnDateFromFullDate(fulldate, "Year");
        string month = DayTimeWeek.ReturnDateFromFullDate(fulldate, "Month");
        string day = DayTimeWeek.ReturnDateFromFullDate(fulldate, "Day");
        RentTime.text = year + "年" + month + "月" + day + "日";
        ShowMember();
    }

    void ShowMember()
    {
        if (SceneManager.GetActiveScene().name == "Studio")
        {
            if (PlayerPrefs.GetString(StudioJobMember1) != "")
            {
                Member1.SetActive(true);
                // Field 5 of the member string starts at 100 in the string built by
                // StudioInterviewInfo and is raised by GiveBonus.
                Member1Feeling.text = GetInfo(StudioJobMember1, 5);
            }
            else
            {
                Member1.SetActive(false);
            }
            if (PlayerPrefs.GetString(StudioJobMember2) != "")
            {
                Member2.SetActive(true);
                Member2Feeling.text = GetInfo(StudioJobMember2, 5);
            }
            else
            {
                Member2.SetActive(false);
            }
            if (PlayerPrefs.GetString(StudioJobMember3) != "")
            {
                Member3.SetActive(true);
                Member3Feeling.text = GetInfo(StudioJobMember3, 5);
            }
            else
            {
                Member3.SetActive(false);
            }
        }

    }

    //Ui_Btn
    public void OpenStudioBtn()
    {
        string inputName = NameInput.text;
        if (inputName == "" || inputName == null)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "名字不能为空");
        }
        else
        {
            PlayerPrefs.SetString(StudioName, inputName);
            Camera.main.GetComponent<CameraMotion>().enabled = true;
            PlayerPrefs.SetInt(StudioStatus, 1);
            StudioBtn.SetActive(true);
            // Only the desk 1 canvas is shown again, because desks 2 and 3 can only be bought
            // after the desk before them.
            DecorateMeetingRoomNameCanvas.SetActive(true);
            DecorateJobDesk1NameCanvas.SetActive(true);
            DecoratePaintsNameCanvas.SetActive(true);
            DecoratePlantsNameCanvas.SetActive(true);
            Instantiate(FlashAfterAcitve);
            NewStudioCanvas.SetActive(false);
            TipCanvas.SetActive(true);
            PlayerPrefs.SetInt(StudioRent, initialRentMoney);
            string fulldate = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
            string year = DayTimeWeek.ReturnDateFromFullDate(fulldate, "Year");
            string month = DayTimeWeek.ReturnDateFromFullDate(fulldate, "Month");
            string day = DayTimeWeek.ReturnDateFromFullDate(fulldate, "Day");
            // The day is kept and the month moves forward by one, rolling over the year; for
            // example, year 3, month 12, day 15 becomes year 4, month 1, day 15.
            int monthInt = int.Parse(month);
            int yearInt = int.Parse(year);
            monthInt += 1;
            if (monthInt > 12)
            {
                monthInt = 1;
                yearInt += 1;
            }
            string RentNextMonthFulldate = DayTimeWeek.ReturnCustomFullDateEndWithDay(yearInt, monthInt, int.Parse(day));
            PlayerPrefs.SetString(StudioRentTime, RentNextMonthFulldate);
        }
    }

    public void EnterStudio()
    {
        // When ShowCautionForTime returns true, the scene is not loaded.
        if (CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCautionForTime(CautionCanvas_Go, 9, 21))
        {
            return;
        }
        SceneManager.LoadScene("Studio");
    }
    public void GoHome()
    {
        // A stored value of "BadHome" picks that scene; any other value, including a missing key,
        // loads GoodHome.
        if (PlayerPrefs.GetString("HomeModel") == "BadHome")
        {
            SceneManager.LoadScene("BadHome");
        }
        else
        {
            SceneManager.LoadScene("GoodHome");
        }

    }

    public static void CleanStudio()
    {

        // Deleting StudioStatus makes it read as 0, so the next visit to the Studio scene shows
        // the creation canvas again.
        PlayerPrefs.DeleteKey(StudioName);
        PlayerPrefs.DeleteKey(StudioStatus);
        PlayerPrefs.DeleteKey(StudioRent);
        PlayerPrefs.DeleteKey(StudioRentTime);
        PlayerPrefs.DeleteKey(StudioPlants);
        PlayerPrefs.DeleteKey(StudioPaints);
        PlayerPrefs.DeleteKey(StudioJobDeskGo1);
        PlayerPrefs.DeleteKey(StudioJobDeskGo2);
        PlayerPrefs.DeleteKey(StudioJobDeskGo3);
        PlayerPrefs.DeleteKey(StudioMeetingRoom);
        PlayerPrefs.DeleteKey(StudioJobMember1);
        PlayerPrefs.DeleteKey(StudioJobMember2);
        PlayerPrefs.DeleteKey(StudioJobMember3);
        PlayerPrefs.DeleteKey(RestJobDesk);
        // The scene only changes when this is called from inside the Studio scene; elsewhere, only
        // the keys are cleared.
        if (SceneManager.GetActiveScene().name == "Studio")
        {
            if (PlayerPrefs.GetString("HomeModel") == "BadHome")
            {
                SceneManager.LoadScene("BadHome");
            }
            else
            {
                SceneManager.LoadScene("GoodHome");
            }
        }
    }

    public static void AddRestJobDesk()
    {
        // A missing key reads as 0, so the first call stores 1.
        int rest = PlayerPrefs.GetInt(RestJobDesk);
        rest += 1;
        PlayerPrefs.SetInt(RestJobDesk, rest);
    }
    public static void DecreaseRestJobDesk()
    {
        int rest = PlayerPrefs.GetInt(RestJobDesk);
        rest -= 1;
        PlayerPrefs.SetInt(RestJobDesk, rest);
    }

    //增加或减少房租 addRent负数减少
    public static void ChangeRent(int addRent)
    {
        // A missing rent key reads as 0 before the change is added.
        int rent = PlayerPrefs.GetInt(StudioRent);
        rent += addRent;
        PlayerPrefs.SetInt(StudioRent, rent);
    }

    public static string GetInfo(string key, int index)//Save里专门的拆分
    {
        // An empty or missing value splits into one empty field, so index 0 returns "" and any
        // higher index throws.
        string saveinfo = PlayerPrefs.GetString(key);
        string[] infos = saveinfo.Split('/');
        return infos[index];
    }

    /// <summary>
    /// Counts one point each for bought paints, bought plants and a status of 3 for the "猫" person;
    /// for example, all three gives 3.
    /// </summary>
    public static int StudioFeelingAddByDay()
    {
        int feeling = 0;
        if (PlayerPrefs.GetInt(StudioPaints) == 1)
        {
            feeling++;
        }
        if (PlayerPrefs.GetInt(StudioPlants) == 1)
        {
            feeling++;
        }
        if (PlayerPrefs.GetInt(Feeling.FeelingPeopleStatusKey("猫")) == 3)
        {
            feeling++;
        }
        return feeling;

    }

    /// <summary>
    /// Rewrites one numeric field in every filled member seat; with ifsetZero the field becomes 0
    /// and value is ignored. For example, "X/5/1000/2/5000/100/0" with index 5 and value -2 becomes
    /// "X/5/1000/2/5000/98/0".
    /// </summary>
    public static void ChangeMembersStatus(int index, int value, bool ifsetZero)
    {
        string[] keys = { StudioJobMember1, StudioJobMember2, StudioJobMember3 };
        for (int i = 0; i < keys.Length; i++)
        {
            string save = PlayerPrefs.GetString(keys[i]);
            // Empty seats are skipped, so the int.Parse below only sees filled strings.
            if (save != "")
            {
                string[] infos = save.Split('/');
                int original = int.Parse(infos[index]);
                int reset;
                if (ifsetZero)
                {
                    reset = 0;
                }
                else
                {
                    reset = original + value;
                }
                string newsave = "";
                // Rejoins the fields with slashes, with none after the last one, so the field
                // count and order stay the same.
                for (int j = 0; j < infos.Length; j++)
                {
                    if (j == index)
                    {
                        infos[j] = reset.ToString();
                    }
                    newsave += infos[j];
                    if (j != infos.Length - 1)
                    {
                        newsave += "/";
                    }
                }
                PlayerPrefs.SetString(keys[i], newsave);
            }

        }
    }

    /// <summary>
    /// Same field edit as ChangeMembersStatus, but for one key only and with no empty-seat check.
    /// </summary>
    public static void ChangeOneMemberStatus(string key, int index, int value)
    {
        string save = PlayerPrefs.GetString(key);
        string[] infos = save.Split('/');
        int original = int.Parse(infos[index]);
        int reset;

        reset = original + value;

        string newsave = "";
        for (int j = 0; j < infos.Length; j++)
        {
            if (j == index)
            {
                infos[j] = reset.ToString();
            }
            newsave += infos[j];
            if (j != infos.Length - 1)
            {
                newsave += "/";
            }
        }
        PlayerPrefs.SetString(key, newsave);
    }
}
