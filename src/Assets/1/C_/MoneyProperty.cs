/*
 * Money store backed by PlayerPrefs, with an animated label. Start spawns the game-over object if
 * the flag is set, creates missing rent and payment keys with defaults, and shows the rent date.
 * SetMoney adds a signed amount; a negative result is floored at 0, sets the GameOver flag and
 * spawns the game-over object. It also starts a scroll, which Update eases the label through
 * toward the new value. Static getters let other code read money and rent without an instance.
 */
using System.Security.Authentication.ExtendedProtection;
using UnityEngine;
using UnityEngine.UI;


public class MoneyProperty : MonoBehaviour
{

    public const string Money = "Money";
    public const string Rent = "Rent";
    public const string RentDay = "RentDay";

    public const string ifPayRent = "ifPayRent";
    public const string ifPayCaution = "ifPayCaution";
    public const string ShortSavingMoney = "ShortSavingMoney";
    public const string ShortSavingDay = "ShortSavingDay";
    public const string LongSavingMoney = "LongSavingMoney";
    public const string LongSavingDay = "LongSavingDay";

    /// <summary>
    /// Year-month-day string that DayTimeWeek.ReturnDateFromFullDate splits for the rent label.
    /// </summary>
    public static string InitialRentDay = "1-2-1";
    public static double ShortSavingRate = 0.06;
    public static double LongSavingRate = 0.2;
    public static int shortSavingDay = 20;
    public static int longSavingDay = 60;
    public static int InitialRent = 2000;
    public static int NextRent = 5000;









    public Text MoneyText;
    public Text RentText;
    public Text RentTimeText;
    /// <summary>
    /// Shown value and target of the scroll, kept as floats so Lerp can move in fractions between
    /// frames.
    /// </summary>
    float MoneyBefore;
    float MoneyAfter;
    bool ifChange;
    public GameObject Caution;
    public GameObject GameOverGo;

    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
    private void Start()
    {

        // The flag persists in PlayerPrefs, so a lost game stays over on reload until
        // GameOver.RestartBtn deletes all keys.
        if (PlayerPrefs.GetInt("GameOver")==1)
        {
            Instantiate(GameOverGo, transform.parent);
        }

        InitialMoney();
        ShowRentTime();
        MoneyBefore = GetMoney();
        MoneyAfter = MoneyBefore;

    }

    private void Update()
    {
        ShowText();
    }

    void InitialMoney()
    {
        // Only missing keys get defaults, so saved values survive each scene load.
        if (!PlayerPrefs.HasKey(Rent))
        {
            PlayerPrefs.SetInt(Rent, InitialRent);
        }
        if (!PlayerPrefs.HasKey(ifPayRent))
        {
            PlayerPrefs.SetInt(ifPayRent, 1);
        }
        if (!PlayerPrefs.HasKey(ifPayCaution))
        {
            PlayerPrefs.SetInt(ifPayCaution, 1);
        }
        if (!PlayerPrefs.HasKey(RentDay))
        {
            PlayerPrefs.SetString(RentDay, InitialRentDay); ;
        }
    }

    void ShowText()
    {

        string moneyAmount = GetMoney().ToString();
        string rentAmount = GetRent().ToString();
        if (ifChange)
        {
            MoneyScroll();
        }
        else
        {
            MoneyText.text = moneyAmount;
        }
        RentText.text = rentAmount;

    }


    public static int GetMoney()
    {
        
            return PlayerPrefs.GetInt(Money);
       
    }

    public static int GetRent()
    {
        return PlayerPrefs.GetInt(Rent);
    }

    public void SetMoney(int money)
    {
        int moneyBefore = GetMoney();
        int moneyAfter = moneyBefore + money;
        // The scroll restarts from the stored total rather than the shown number, so a change made
        // mid-animation jumps the label to the previous target first.
        MoneyBefore = moneyBefore;
        MoneyAfter = moneyAfter;
        ifChange = true;
        // Example: 300 money and SetMoney(-500) gives -200, which is stored as 0 with the
        // game-over flag set.
        if (moneyAfter < 0)
        {
            moneyAfter = 0;
            MoneyAfter = moneyAfter;
            print("GameOver");

            PlayerPrefs.SetInt("GameOver", 1);
            Instantiate(GameOverGo, transform.parent);

        }



        PlayerPrefs.SetInt(Money, moneyAfter);
        print("MoneyAfter"+MoneyAfter);
        AudioControll.PlayAudioNormal(gameObject);

    }

    void MoneyScroll()
    {



        // Moves 2*deltaTime of the remaining gap each frame, about 3% at 60 fps, and snaps to the
        // target once within 0.5.
        MoneyBefore = Mathf.Lerp(MoneyBefore, MoneyAfter, Time.deltaTime * 2);
        if (System.Math.Abs(MoneyBefore - MoneyAfter) < 0.5f)
        {
            MoneyBefore = MoneyAfter;
            ifChange = false;
        }

        // Truncation shows 149.7 as 149 during the scroll.
        MoneyText.text = ((int)MoneyBefore).ToString();
    }
    void ShowRentTime()
    {
        string rentDayKey = PlayerPrefs.GetString(MoneyProperty.RentDay);
        string rentY = DayTimeWeek.ReturnDateFromFullDate(rentDayKey, "Year");
        string rentM = DayTimeWeek.ReturnDateFromFullDate(rentDayKey, "Month");
        string rentD = DayTimeWeek.ReturnDateFromFullDate(rentDayKey, "Day");
        RentTimeText.text = rentY + "年" + rentM + "月" + rentD + "日";
    }
}
