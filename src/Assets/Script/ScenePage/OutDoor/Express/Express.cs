using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Express : MonoBehaviour
{
    public int Index; 


    string[] ChatText = new string[]
    {
        "快递可真是方便~",
        "我的屋子应该有所改变了吧~",
        "快递速度真快啊~隔天就到辣~"
    };

    //Good Chair      1
    const int GoodChair = 1,
    //Good Bed       2
    GoodBed = 2,
    //Mid Computer      3
    MidComputer = 3,
    HighComputer = 4,
    //Cool Kuzi   5
    CoolKuzi = 5,
    //Cool Shirt    6
    CoolShirt = 6,
    //Cool Shoe       7
    CoolShoe = 7,
    //Ring      8
    Ring = 8,
    //Hat       9
    Hat = 9;
    public int ExpressContent;
    public Text Name, ConsumeText, PropertyText;

    int consumeTime, consumeAction, consumeClean;

    Property property;
    DayTimeWeek time;

    GameObject KuziGo, HatGo, ShirtGo, RingGo, ShoesGo;
    GameObject GoodChairGo, NormalChairGo;

    GameObject BadBedGo, GoodBedGo;

    GameObject MidComputerGo, HighComputerGo, LowComputerGo;

    public GameObject FlashAfterAcitve,Caution;
    public ShowVerticalLayOut Vertical;

    public GameObject ChatImageCanvas;
    private void Start()
    {
        InitialPosition();
        InitialPropertyAndTimeAndGo();
        InitialDifference();
        InitialText();
    }

    void InitialPosition()
    {
        transform.localPosition = new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f));
    }

    private void InitialPropertyAndTimeAndGo()
    {
        ExpressPoint expressPoint = GetComponentInParent<ExpressPoint>();
        property = expressPoint.property;
        time = expressPoint.time;

        KuziGo = expressPoint.KuziGo;
        HatGo = expressPoint.HatGo;
        ShirtGo = expressPoint.ShirtGo;
        RingGo = expressPoint.RingGo;
        ShoesGo = expressPoint.ShoesGo;

        if (expressPoint.NormalChairGo != null)
        {
            NormalChairGo = expressPoint.NormalChairGo;
        }
        GoodChairGo = expressPoint.GoodChairGo;

        if (expressPoint.BadBedGo != null)
        {
            BadBedGo = expressPoint.BadBedGo;
        }
        GoodBedGo = expressPoint.GoodBedGo;

        MidComputerGo = expressPoint.MidComputerGo;
        HighComputerGo = expressPoint.HighComputerGo;
        LowComputerGo = expressPoint.LowComputerGo;
    }

    void InitialText()
    {
        ConsumeText.text = "消耗" + consumeTime + "m/" + consumeAction + "体";
        PropertyText.text = "降低" + consumeClean + "干净";
    }

    void InitialDifference()
    {
        switch (ExpressContent)
        {
            case 1:
                Name.text = "椅子";
                SetValue(20, 10, 5);
                break;
            case 2:
                Name.text = "床";
                SetValue(60, 30, 30);
                break;
            case 3:
                Name.text = "电脑";
                SetValue(30, 20, 10);
                break;
            case 4:
                Name.text = "电脑";
                SetValue(30, 20, 10);
                break;
            case 5:
                Name.text = "裤子";
                SetValue(5, 2, 1);
                break;
            case 6:
                Name.text = "衣服";
                SetValue(10, 5, 2);
                break;
            case 7:
                Name.text = "鞋子";
                SetValue(10, 5, 2);
                break;
            case 8:
                Name.text = "戒指";
                SetValue(5, 2, 1);
                break;
            case 9:
                Name.text = "帽子";
                SetValue(5, 2, 1);
                break;

        }
        print("内容" + ExpressContent + "/名字" + Name.text + "/index" + Index);
    }

    void SetValue(int time, int action, int clean)
    {
        consumeTime = time;
        consumeAction = action;
        consumeClean = clean;
    }
   
    public void TakeExpress()
    {
        if(Caution.GetComponentInChildren<CautionCanvas>().ShowCaution(Caution,consumeAction,"Action"))
        {
            return;
        }

        switch (ExpressContent)
        {
            case 1:             //Good Chair      1
                if (NormalChairGo != null)
                {
                    PlayerPrefs.SetInt("ChairModel", 2);
                    Chair.AllActionNoDicreaseHealth();
                    GoodChairGo.SetActive(true);
                    NormalChairGo.SetActive(false); 
                }
                break;
            case 2:         //Good Bed       2
                if (BadBedGo != null)
                {
                    PlayerPrefs.SetInt("BedModel", 2);
                    PlayerPrefs.SetInt("BedHealth", 1);
                    GoodBedGo.SetActive(true);
                    BadBedGo.SetActive(false);
                }
                break;
            case 3:         //Mid Computer      3
                if(PlayerPrefs.GetInt("ComputerModel") != 3)
                {
                    PlayerPrefs.SetInt("ComputerModel", 2);
                    LowComputerGo.SetActive(false);
                    MidComputerGo.SetActive(true);
                    HighComputerGo.SetActive(false); 
                }
                break;
            case 4:
                PlayerPrefs.SetInt("ComputerModel", 3);
                LowComputerGo.SetActive(false);
                MidComputerGo.SetActive(false);
                HighComputerGo.SetActive(true);
                break;
            case 5:         //Cool Kuzi   5
                PlayerPrefs.SetInt("CoolKuzi", 1);
                property.Set("BasicCham", 3);
                KuziGo.SetActive(true);
                break;
            case 6:         //Cool Shirt    6
                PlayerPrefs.SetInt("CoolShirt", 1);
                property.Set("BasicCham", 4);
                ShirtGo.SetActive(true);
                break;
            case 7:         //Cool Shoe       7
                PlayerPrefs.SetInt("CoolShoe", 1);
                property.Set("BasicCham", 5);
                ShoesGo.SetActive(true);
                break;
            case 8:         //Ring      8
                PlayerPrefs.SetInt("Ring", 1);
                property.Set("BasicCham", 2);
                RingGo.SetActive(true);
                break;
            case 9:         //Hat       9
                PlayerPrefs.SetInt("Hat", 1);
                property.Set("BasicCham", 2);
                HatGo.SetActive(true);
                break;
        }

        AudioControll.PlayAudioNormal(gameObject);
        ExpressPoint.DeleteKey(Index);
        Instantiate(FlashAfterAcitve);

        property.Set("Action", -consumeAction);
        property.Set("Clean", -consumeClean);
        time.SetTime(0, consumeTime);

        Vertical.ifSpread = false;
        transform.localScale = new Vector3(0, 0, 0);
        Destroy(this.gameObject, 3f);
        StartCoroutine(WaitPurchase());
    }

    IEnumerator WaitPurchase()
    {
        yield return new WaitForSeconds(0.8f);
        ChatImage.ShowChatRandomly(ChatImageCanvas,"我",ChatText);
    }
}
