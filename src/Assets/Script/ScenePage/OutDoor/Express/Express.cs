/*
 * A delivered package spawned under an ExpressPoint, with its Index and ExpressContent set right
 * after Instantiate, before its Start runs. Start scatters it near the parent and copies every
 * scene reference from that ExpressPoint. From ExpressContent it picks a display name and three
 * costs, then writes them into the texts. TakeExpress checks the Action cost, applies the item's
 * upgrade, deletes the persisted record, charges Action, Clean and time, hides the package, and
 * shows a chat line before the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Express : MonoBehaviour
{
    public int Index; 


    /// <summary>
    /// One of these lines is shown at random 0.8 seconds after the package is taken.
    /// </summary>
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
    /// <summary>
    /// Holds the number TaoBao stored for this delivery; it selects both the costs in
    /// InitialDifference and the effect in TakeExpress. A value outside 1 to 9 leaves the name text
    /// unchanged and all costs at 0.
    /// </summary>
    public int ExpressContent;
    public Text Name, ConsumeText, PropertyText;

    /// <summary>
    /// Costs shown in the texts and charged in TakeExpress: minutes of time, Action, and Clean.
    /// </summary>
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
    /// <summary>
    /// Order matters: InitialDifference must fill the costs before InitialText formats them, and
    /// the references copied from the parent must be set before TakeExpress can be used.
    /// </summary>
    private void Start()
    {
        InitialPosition();
        InitialPropertyAndTimeAndGo();
        InitialDifference();
        InitialText();
    }

    void InitialPosition()
    {
        // Random offset within ±10 units on X and Z around the parent, so several packages do not
        // stack on one spot.
        transform.localPosition = new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f));
    }

    private void InitialPropertyAndTimeAndGo()
    {
        // The package must sit under an ExpressPoint; property, time and every model object come
        // from it.
        ExpressPoint expressPoint = GetComponentInParent<ExpressPoint>();
        property = expressPoint.property;
        time = expressPoint.time;

        KuziGo = expressPoint.KuziGo;
        HatGo = expressPoint.HatGo;
        ShirtGo = expressPoint.ShirtGo;
        RingGo = expressPoint.RingGo;
        ShoesGo = expressPoint.ShoesGo;

        // Old chair and bed models may be absent from a scene. These fields then stay null, and
        // TakeExpress skips those upgrades.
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
            case GoodChair:
                Name.text = "椅子";
                SetValue(20, 10, 5);
                break;
            case GoodBed:
                Name.text = "床";
                SetValue(60, 30, 30);
                break;
            case MidComputer:
                Name.text = "电脑";
                SetValue(30, 20, 10);
                break;
            // Uses the same name and costs as the mid computer.
            case HighComputer:
                Name.text = "电脑";
                SetValue(30, 20, 10);
                break;
            case CoolKuzi:
                Name.text = "裤子";
                SetValue(5, 2, 1);
                break;
            case CoolShirt:
                Name.text = "衣服";
                SetValue(10, 5, 2);
                break;
            case CoolShoe:
                Name.text = "鞋子";
                SetValue(10, 5, 2);
                break;
            case Ring:
                Name.text = "戒指";
                SetValue(5, 2, 1);
                break;
            case Hat:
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
        // When the caution check on the Action cost returns true, the package stays and nothing
        // changes.
        if(Caution.GetComponentInChildren<CautionCanvas>().ShowCaution(Caution,consumeAction,"Action"))
        {
            return;
        }

        switch (ExpressContent)
        {
            case GoodChair:             //Good Chair      1
                // The chair upgrade only applies when the scene had an old chair to swap out.
                if (NormalChairGo != null)
                {
                    PlayerPrefs.SetInt("ChairModel", Chair.GoodChair);
                    Chair.AllActionNoDicreaseHealth();
                    GoodChairGo.SetActive(true);
                    NormalChairGo.SetActive(false); 
                }
                break;
            case GoodBed:         //Good Bed       2
                if (BadBedGo != null)
                {
                    PlayerPrefs.SetInt("BedModel", Bed.GoodBedModel);
                    PlayerPrefs.SetInt("BedHealth", Bed.GoodBedHealth);
                    GoodBedGo.SetActive(true);
                    BadBedGo.SetActive(false);
                }
                break;
            case MidComputer:         //Mid Computer      3
                // A mid computer never replaces a stored high one, but the package is still
                // consumed and charged.
                if(PlayerPrefs.GetInt("ComputerModel") != Computer.HighComputerNum)
                {
                    PlayerPrefs.SetInt("ComputerModel", Computer.MidComputerNum);
                    LowComputerGo.SetActive(false);
                    MidComputerGo.SetActive(true);
                    HighComputerGo.SetActive(false); 
                }
                break;
            case HighComputer:
                PlayerPrefs.SetInt("ComputerModel", Computer.HighComputerNum);
                LowComputerGo.SetActive(false);
                MidComputerGo.SetActive(false);
                HighComputerGo.SetActive(true);
                break;
            case CoolKuzi:         //Cool Kuzi   5
                PlayerPrefs.SetInt("CoolKuzi", 1);
                // Each clothing item passes a positive BasicCham amount to property.Set, the same
                // call used below with negative values to spend Action and Clean.
                property.Set("BasicCham", 3);
                KuziGo.SetActive(true);
                break;
            case CoolShirt:         //Cool Shirt    6
                PlayerPrefs.SetInt("CoolShirt", 1);
                property.Set("BasicCham", 4);
                ShirtGo.SetActive(true);
                break;
            case CoolShoe:         //Cool Shoe       7
                PlayerPrefs.SetInt("CoolShoe", 1);
                property.Set("BasicCham", 5);
                ShoesGo.SetActive(true);
                break;
            case Ring:         //Ring      8
                PlayerPrefs.SetInt("Ring", 1);
                property.Set("BasicCham", 2);
                RingGo.SetActive(true);
                break;
            case Hat:         //Hat       9
                PlayerPrefs.SetInt("Hat", 1);
                property.Set("BasicCham", 2);
                HatGo.SetActive(true);
                break;
        }

        AudioControll.PlayAudioNormal(gameObject);
        // Removes the persisted record, so neither ExpressPoint pass spawns this package again.
        ExpressPoint.DeleteKey(Index);
        Instantiate(FlashAfterAcitve);

        property.Set("Action", -consumeAction);
        property.Set("Clean", -consumeClean);
        time.SetTime(0, consumeTime);

        // The package vanishes at once by scaling to zero. The object stays alive 3 more seconds
        // so the 0.8 second chat coroutine running on it can finish.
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
