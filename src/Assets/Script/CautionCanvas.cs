/*
 * A popup that scales in, then shrinks and destroys its root after timeForClose seconds or when
 * Cancel is pressed. The root survives scene loads, so a popup raised just before a scene change
 * stays visible. The instance methods act as spawners: they instantiate a passed prefab and set
 * its text. The checks by switch key, time window or feeling return true when the action should be
 * blocked.
 */
using UnityEngine;
using UnityEngine.UI;


public class CautionCanvas : MonoBehaviour
{
    public float timeForClose;
    private bool isClose;
    public GameObject cautionCanvas;
    public AudioClip ConfirmClip, AwakeClip;

    private void Awake()
    {
        AudioControll.PlayAudioWithClip(gameObject, AwakeClip);
        DontDestroyOnLoad(cautionCanvas);
        
    }
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Close",timeForClose);
    }
    void Close()
    {
        isClose = true;
    }
    // Update is called once per frame
    void Update()
    {
        if(!isClose)
        {
            // Lerp by deltaTime*8 eases the scale toward the target; at 60 fps each frame covers
            // about 13% of the remaining distance.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
            // The lerp never reaches zero exactly, so the root is destroyed once x falls to 0.05
            // or below.
            if(transform.localScale.x <=0.05f)
            {
                Destroy(cautionCanvas);
            }
        }
    }
    public void SetText(string text)
    {
        GetComponentInChildren<Text>().text = text;
    }
    private void OnEnable()
    {

        
    }
    public void Cancel()
    {

        AudioControll.PlayAudioWithClip(gameObject, ConfirmClip);
        isClose = true;
    }
    
    public bool ShowCaution(GameObject cautionCanvas,int value,string switchKey)
    {

        // Only the Healthy, Clean and Cham messages append this; for example, value 20 shows the
        // message followed by 20!.
        string sign = value + "!";
        switch (switchKey)
        {
            case "Action":
                if (Property.Get("Action") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NotEnoughAction);
                    return true;
                }
                break;
            case "Healthy":
                if (Property.Get("Healthy") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NotEnoughHealthy + sign);
                    return true;
                }
                break;
            case "Clean":
                if (Property.Get("Clean") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NeedClean + sign);
                    return true;
                }
                break;
            case "Cham":
                if (Property.Get("Cham") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NeedCham + sign);
                    return true;
                }
                break;
            case "Money":
                if (MoneyProperty.GetMoney() < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NotEnoughMoney);
                    return true;
                }
                break;
            // An unknown key blocks the action without showing any popup.
            default:
                return true;
           
        }
        return false;
    }
    #region normal
    public void ShowCaution(GameObject cautionCanvas, string cautionText)
    {
        GameObject go = Instantiate(cautionCanvas);
        go.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }
    public void ShowCautionInHighSortOrder(GameObject cautionCanvas, string cautionText, int sortOrder)
    {
        GameObject go = Instantiate(cautionCanvas);
        // Requires a Canvas on the prefab root; a higher sortingOrder draws this popup above other
        // canvases.
        go.GetComponent<Canvas>().sortingOrder = sortOrder;
        go.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }
    public bool ShowCautionForTime(GameObject cautionCanvas, int minTime,int maxTime)
    {
        
        int hour = DayTimeWeek.GetTime_H();
        // When maxTime is below minTime, the allowed window crosses midnight: with min 22 and max
        // 6, hours 6 to 21 are blocked.
        if(maxTime<minTime)
        {
            if (hour >= maxTime && hour < minTime)
             {
                ShowCaution(cautionCanvas, CautionWord.NotInTime);
                return true;
            }
            else return false;
        }

        // Otherwise the window is [minTime, maxTime): with 9 and 18, hours 9 to 17 pass. Equal
        // bounds block every hour.
        if (hour >= maxTime || hour < minTime)
        {
            ShowCaution(cautionCanvas, CautionWord.NotInTime);
            return true;
        }
       
        return false;
    }
    public bool ShowCautionForFeeling(GameObject cautionCanvas,string feelingPerson,int value)
    {
        string sign = value + "!";
        // Blocks when the stored feeling for feelingPerson is below value.
        if (Feeling.Get(feelingPerson) < value)
        {
            ShowCaution(cautionCanvas, CautionWord.NeedFeeling+sign);
            return true;
        }
        
        return false;
    }
    #endregion
}
