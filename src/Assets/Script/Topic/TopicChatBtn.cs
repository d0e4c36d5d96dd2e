/*
 * A chat button that stays locked after use until a later in-game day. DisableBtn stores flag 1
 * under the object name plus Owner and greys the button; SetTime stores the current date under
 * that key plus "Day". OnEnable runs IfRecover first, so a button whose stored date has passed is
 * reset to 0 before the flag is checked and stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopicChatBtn : MonoBehaviour
{
    public string Owner;
    public bool IfLike;

    void OnEnable()
    {
        IfRecover();
        if (PlayerPrefs.GetInt(Key()) == 1)
        {
            DisableBtn();
        }
    }

    public string Key()
    {
        return gameObject.name + Owner;
    }

    public string DayKey()
    {
        return gameObject.name + Owner + "Day";
    }

    void IfRecover()
    {
        int year, month, day;

        string date = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
        year = int.Parse(DayTimeWeek.ReturnDateFromFullDate(date, "Year"));
        month = int.Parse(DayTimeWeek.ReturnDateFromFullDate(date, "Month"));
        day = int.Parse(DayTimeWeek.ReturnDateFromFullDate(date, "Day"));


        string fullTime = PlayerPrefs.GetString(DayKey());
        // An empty string means no date was ever stored, so nothing recovers.
        if (fullTime != "")
        {
            int year2, month2, day2;

            year2 = int.Parse(DayTimeWeek.ReturnDateFromFullDate(fullTime, "Year"));
            month2 = int.Parse(DayTimeWeek.ReturnDateFromFullDate(fullTime, "Month"));
            day2 = int.Parse(DayTimeWeek.ReturnDateFromFullDate(fullTime, "Day"));
            // Year, month and day are each tested on their own. Stored year 2, month 5, day 10
            // with today year 2, month 5, day 11 recovers through the day test.
            if (year > year2)
            {
                Recover();
            }
            else if (month > month2)
            {
                Recover();
            }
            else if (day > day2)
            {
                Recover();
            }
        }
    }

    void Recover()
    {
        PlayerPrefs.SetInt(Key(), 0);
        GetComponent<Button>().enabled = true;
        GetComponent<Image>().color = Color.white;
    }

    public void SetTime()
    {

        string date = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
        PlayerPrefs.SetString(DayKey(), date);
    }

    public void DisableBtn()
    {
        PlayerPrefs.SetInt(Key(), 1);
        print(Key());
        GetComponent<Button>().enabled = false;
        GetComponent<Image>().color = Color.gray;
    }

    void AbleBtn()
    {

    }
}
