using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TaoBao : MonoBehaviour {

    public int ExpressContent;

    public int Price;
    public string[] ChatText;
    public GameObject ChatImageCanvas, BoughtBG;

    public DayTimeWeek Time;
    public MoneyProperty money;
    public GameObject FlashAfterAcitve, Caution;

    int Bought = 1;

    void Start()
    {
        // A missing key reads as 0, so only a completed purchase, which stores 1, locks the
        // button.
        if(PlayerPrefs.GetInt(KeyName())==Bought)
        {
            ButtonDisable();
        }
    }

    string KeyName()
    {
        return gameObject.name + "goods";
    }

    public void Purchase()
    {
        // When the caution check returns true, nothing is charged, recorded or locked.
        if (Caution.GetComponentInChildren<CautionCanvas>().ShowCaution(Caution, Price, "Money"))
        {
            return;
        }

        InitialExpressKey();
        AudioControll.PlayAudioNormal(gameObject);
        SetProperty();
        SetOther();

        ButtonDisable();
        StartCoroutine(WaitPurchase());
    }

    IEnumerator WaitPurchase()
    {
        yield return new WaitForSeconds(0.8f);
        ChatImage.ShowChatRandomly(ChatImageCanvas, "我", ChatText);
    }

    void ButtonDisable()
    {
        gameObject.GetComponent<Button>().enabled = false;
        // The BoughtBG copy is parented to the button as its bought marker; this runs both from
        // Start and after a purchase.
        Instantiate(BoughtBG, gameObject.transform);
    }

    void SetProperty()
    {
        Time.SetTime(0, 5);
        money.SetMoney(-Price);
    }

    void SetOther()
    {
        Instantiate(FlashAfterAcitve);
        Caution.GetComponentInChildren<CautionCanvas>().ShowCaution(Caution, "购买成功，明天10点送货");
    }

    void InitialExpressKey()
    {
        int index = ExpressPoint.IndexAddOne();
        string expressDate = ExpressPoint.ReturnExpressKey(ExpressPoint.ExpressDate, index);
        string expressContent = ExpressPoint.ReturnExpressKey(ExpressPoint.ExpressContent, index);

        //DayTimeWeek 快递10点开放
        int day = PlayerPrefs.GetInt("Day");
        int month = PlayerPrefs.GetInt("Month");
        int year = PlayerPrefs.GetInt("Year");
        // Months count as 30 days. Buying on day 30 of month 12 of year 1 gives day 1, month 1,
        // year 2.
        day++;
        if (day > 30)
        {
            day = 1;
            month++;
            if (month > 12)
            {
                month = 1;
                year++;
            }
        }

        string date = DayTimeWeek.ReturnCustomFullDateEndWithDay(year,month,day);
        print("送的日期：" + date);

        PlayerPrefs.SetString(expressDate, date);

        PlayerPrefs.SetInt(expressContent, ExpressContent);

        PlayerPrefs.SetInt(KeyName(), Bought);
    }
}
