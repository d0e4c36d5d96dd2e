/*
 * Sells a finished game to the publisher for a price the player types. Start climbs the hierarchy
 * to the sell page and borrows its MoneyProperty. Sold derives a ceiling from Score, then accepts,
 * refuses or angers the publisher by comparing the price with it. Only an accepted sale adds the
 * money and deletes the game's PlayerPrefs record, and each outcome collapses the sell page's
 * layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoForSold : MonoBehaviour
{
    public string key;

   public int Score;


    public InputField priceInput;
    public GameObject ChatImageCanvas;
    public MoneyProperty Money;

    public GameObject FlashAfterAcitve;
    public GameObject ContactPublisher;

    int maxFitRate = 50;
    int protectPrice = 350;
  
    
    void Start () {

        // Expects a Game, then a Mask, then a ShowVerticalLayOut as ancestors; the last is the
        // sell page whose GameSoldPage holds the shared MoneyProperty.
        ContactPublisher = GetComponentInParent<Game>().GetComponentInParent<Mask>().GetComponentInParent<ShowVerticalLayOut>().gameObject ;
        Money = ContactPublisher.GetComponent<GameSoldPage>().Money;
    }

    public void Sold()
    {
        // The score is cut down to whole thousands before scaling: Score 2500 gives (int)2.5 = 2,
        // so 2*50+350 = 450.
        int maxPrice = (int)(Score / 1000f) * maxFitRate + protectPrice;

        int userPrice;
        // Empty or non-numeric input returns with nothing changed.
        if (!int.TryParse(priceInput.text, out userPrice)) return;

        if (userPrice <= maxPrice)
        {
            Money.SetMoney(userPrice);

            // At or below half the ceiling (225 for 450) the publisher answers eagerly, otherwise
            // more reluctantly, but both branches accept the sale.
            if (userPrice <= maxPrice / 2)
            {
                string[] chatText = new string[1] { "哦？哈哈不错~卖给我吧卖给我吧~" };
                ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", chatText, 0);
                Instantiate(FlashAfterAcitve);
                ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
            }
            else if (userPrice > maxPrice / 2)
            {
                string[] chatText = new string[1] { "恩...好吧好吧...价格还行吧就这样吧~" };
                ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", chatText, 0);
                Instantiate(FlashAfterAcitve);
                ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
            }

            PlayerPrefs.DeleteKey(key);
        }
        else if(userPrice <= maxPrice * 2)
        {
            // Between the ceiling and twice it (451 to 900 for a 450 ceiling) the offer is refused
            // with no further effect.
            string[] chatText = new string[1] { "不行啦~感觉不值这么多钱~" };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", chatText, 0);
            ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
        }
        else if(userPrice > maxPrice * 2)
        {
            string[] chatText = new string[1] { "恩？你疯了？觉得我很闲吗？" };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", chatText, 0);
            // Above twice the ceiling this flag makes GameSoldPage close itself on open until
            // PublisherNotMad clears it.
            PlayerPrefs.SetInt("PublisherInMad", 1);
            ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
        }

        
        
    }

}
