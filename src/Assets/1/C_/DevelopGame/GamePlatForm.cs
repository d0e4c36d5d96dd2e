/*
 * Platform dashboard that shows the stored balance, download total and fan count each time it is
 * enabled, and switches between the rank and info pages. Withdrawing moves the whole stored
 * balance into the player's money through MoneyProperty, then zeroes the balance and its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlatForm : MonoBehaviour {
    public const string MyBalance = "MyBalance";
    public const string AllDownLoad = "AllDownLoad";
    public const string Fans = "Fans";

    public Text MyBalanceText;
    public Text AllDownloadText;
    public Text FansText;

    public GameObject RankPage;
    public GameObject InfoPage;
    public MoneyProperty money;
    public GameObject FlashAfterAcitve;
    public AudioClip WithDrawClip;
    private void OnEnable()
    {
        int BalanceAmount = PlayerPrefs.GetInt(MyBalance);
        int DownLoadAmount = PlayerPrefs.GetInt(AllDownLoad);
        int FansAmount = PlayerPrefs.GetInt(Fans);

        MyBalanceText.text = BalanceAmount.ToString();
        AllDownloadText.text = DownLoadAmount.ToString();
        FansText.text = FansAmount.ToString();
    }

    public void GotoRank()
    {
        RankPage.SetActive(true);
        InfoPage.SetActive(false);
    }

    public void GotoInfo()
    {
        RankPage.SetActive(false);
        InfoPage.SetActive(true);
    }

    public void WithDraw()
    {
        Instantiate(FlashAfterAcitve);

        int balance = PlayerPrefs.GetInt(MyBalance);
        money.SetMoney(balance);

        // Cleared after crediting so the balance is paid out once; a second press adds 0.
        PlayerPrefs.SetInt(MyBalance, 0);

        MyBalanceText.text = "0";
        
    }
}
