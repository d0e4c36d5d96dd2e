/*
 * Button on a game entry that is enabled only when ifMarketing is false at start. Confirming
 * writes the current marketing state and time into slots 6 and 7 of the game record, marks
 * marketing as unavailable and collapses the parent layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoForMarktingBtn : MonoBehaviour
{
    public string GameinfoKey;
    public GameObject ConfirmBg;
    public bool ifMarketing;
    void Start()
    {
        if (ifMarketing)
        {
            GetComponent<Button>().enabled = false;
        }
        else
        {
            GetComponent<Button>().enabled = true;
        }
    }



    public void ConfirmMarket()
    {
        AudioControll.PlayAudioNormal(gameObject);
        Game.SetGameOneInfoValue(GameinfoKey, 6, Game.inMarketing.ToString());
        Game.SetGameOneInfoValue(GameinfoKey, 7, Game.MarketTime.ToString());

        // Market.OnEnable reads this key, and storing cantMarket makes it show the rest message
        // instead of the games list.
        PlayerPrefs.SetInt("AweiMarketInfo", Market.cantMarket);

        GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
    }
   
}
