/*
 * Decides on enable whether the marketing game list appears: the stored feeling for the character
 * key must be at least 100 and the AweiMarketInfo flag must equal canMarket. Otherwise a message
 * replaces the list, naming either the rest or the feeling requirement.
 */
using UnityEngine;
using UnityEngine.UI;

public class Market : MonoBehaviour {

    public GameObject Games;
    public GameObject CantMarketText;
    public const string AweiMarketInfo = "AweiMarketInfo";
    public static int canMarket = 0;
    public static int cantMarket = 1;
    public string NotEnoughFeeling;
    public string AweiNeedRest;
    private void OnEnable()
    {
        
            if (Feeling.Get("阿伟") >= 100)
            {
            // A missing key reads as 0, which equals canMarket, so a fresh save can market;
            // GameInfoForMarktingBtn.ConfirmMarket stores cantMarket here.
            if (PlayerPrefs.GetInt(AweiMarketInfo) == canMarket)
            {
                Games.SetActive(true);
                CantMarketText.SetActive(false);
            }
            else
            {
                Games.SetActive(false);
                CantMarketText.SetActive(true);
                CantMarketText.GetComponent<Text>().text = AweiNeedRest;
            }

          
        }

            else
            {

               
               
                    Games.SetActive(false);
                    CantMarketText.SetActive(true);
                    CantMarketText.GetComponent<Text>().text = NotEnoughFeeling;
               

            }
        
      
    }


}
