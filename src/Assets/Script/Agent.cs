/*
 * Handles the rental agent. On enable it shows one fixed chat line, and ChangeHouse moves the
 * player to the GoodHome scene if they can afford the initial rent. Moving charges the rent,
 * stores the home model, the rent and the next rent date in PlayerPrefs, then loads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Agent : MonoBehaviour
{
    public GameObject ChatImageCanvas;
    public MoneyProperty Money;
    public GameObject CautionCanvas_Go;
    public GameObject VerticalLayOut_ContactAgent;
    private void OnEnable()
    {
        string[] chat = new string[] { "啊~您好~需要换房子吗？这里正好有适合的整租房哦~注意您的收入是否能匹配上哦~不要勉强哦~" };
        ChatImage.ShowChatRandomly(ChatImageCanvas, "中介", chat);
    }
    public void ChangeHouse()//换新房子
    {
        // ShowCaution returns true and spawns a popup when money is below InitialRent, so the move
        // is aborted.
        if (CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, MoneyProperty.InitialRent, "Money"))
        {
            return;
        }
        else
        {
            Money.SetMoney(-MoneyProperty.InitialRent);

            VerticalLayOut_ContactAgent.GetComponent<ShowVerticalLayOut>().ifSpread = false;
            
            PlayerPrefs.SetString("HomeModel", "GoodHome");
            PlayerPrefs.SetInt("Rent", MoneyProperty.NextRent);
            string nowTime = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
            string year = DayTimeWeek.ReturnDateFromFullDate(nowTime, "Year");
            string month = DayTimeWeek.ReturnDateFromFullDate(nowTime, "Month");
            string day = DayTimeWeek.ReturnDateFromFullDate(nowTime, "Day");
            // The next rent day is one month ahead on the same day number; month 12 becomes 13,
            // which wraps to month 1 of the next year.
            int newMonth = int.Parse(month) + 1;
            int newYear = int.Parse(year);
            if(newMonth > 12)
            {
                newMonth = 1;
                newYear += 1;
            }
            string rentDay = DayTimeWeek.ReturnCustomFullDateEndWithDay(newYear, newMonth, int.Parse(day));
            PlayerPrefs.SetString("RentDay", rentDay);
            PlayerPrefs.SetInt("BedHealth", 1);
            Chair.AllActionNoDicreaseHealth();
            SceneManager.LoadScene("GoodHome");
        }
    }
}
