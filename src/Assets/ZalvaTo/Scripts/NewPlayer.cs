/*
 * Runs the first-time tutorial. If IfNewPlayer is 0, which PlayerPrefs also returns for an unset
 * key, it swaps in the tutorial character, disables camera motion and opens the first chat after
 * two seconds; otherwise this object destroys itself. The 500 and 2000 choices store the amount
 * and spread only the chosen chat, and GetMoney saves it. EndNewPlayer restores the normal
 * character and camera, marks the tutorial done and destroys this object.
 */
using UnityEngine;

public class NewPlayer : MonoBehaviour
{
    public const string IfNewPlayer="IfNewPlayer";
    public GameObject ChatImage1;
    public GameObject ChatImage500;
    public GameObject ChatImage2000;
    public int money;
    public AudioClip normalBtn;
    public AudioClip getMoney;
    public GameObject MotherBG;
    public GameObject Awei;
    public GameObject AWeiForNewPlayer;
    public GameObject AweiForNewPlayer;
    public GameObject FlashAfterAcitve;
    void Awake()
    {
        if (PlayerPrefs.GetInt(IfNewPlayer) == 0)
        {
            Awei.SetActive(false);
            AWeiForNewPlayer.SetActive(true);
            Camera.main.GetComponent<CameraMotion>().enabled = false;
            Invoke("ShowChatImage1", 2);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void ShowChatImage1()
    {
        ChatImage1.SetActive(true);
        MotherBG.GetComponent<ShowVerticalLayOut>().enabled = true;
    }
    public void ShowGiveMoneyChat500()
    {
        money = 500;
        AudioControll.PlayAudioWithClip(gameObject, normalBtn);
        ChatImage500.SetActive(true);
        ChatImage500.GetComponent<ShowVerticalLayOut>().ifSpread = true;
        ChatImage2000.GetComponent<ShowVerticalLayOut>().ifSpread = false;
    }
    public void ShowGiveMoneyChat2000()
    {
        money = 2000;
        AudioControll.PlayAudioWithClip(gameObject, normalBtn);
        ChatImage500.GetComponent<ShowVerticalLayOut>().ifSpread = false;
        ChatImage2000.SetActive(true);
        ChatImage2000.GetComponent<ShowVerticalLayOut>().ifSpread = true;
    }
    public void GetMoney()
    {
        AudioControll.PlayAudioWithClip(gameObject, getMoney);
        // Money is overwritten with the last chosen amount, not added to.
        PlayerPrefs.SetInt("Money", money);
    }
    public void EndNewPlayer()
    {
        Awei.SetActive(true);
        AWeiForNewPlayer.SetActive(false);
        Instantiate(FlashAfterAcitve);
        PlayerPrefs.SetInt(IfNewPlayer, 1);
        Camera.main.GetComponent<CameraMotion>().enabled = true;
        Destroy(gameObject);
    }
}
