/*
 * When the sell page opens, the publisher refuses and closes it if the PublisherInMad flag is 1,
 * or else posts instructions; PublisherNotMad resets the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSoldPage : MonoBehaviour {

    public MoneyProperty Money;
    public GameObject ChatImageCanvas;
    public const string PublisherInMad = "PublisherInMad";

    private void OnEnable()
    {
        
        
            if (PlayerPrefs.GetInt(PublisherInMad) == 1)
            {
            string[] chatText = new string[1] { "恩？怎么又是你啊？我很忙的！" };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", chatText, 0);
            // Deactivating from inside OnEnable closes the page straight away, so its sell
            // controls stay hidden.
            gameObject.SetActive(false);
        }

            

        
        else
        {
            string[] chatText = new string[1] { "有什么想卖的游戏？点击你的游戏输入售价我来判断要不要！卖完后你的游戏就不再是你的了！这是一次性卖掉价格！" };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", chatText, 0);
        }
    }

    public static void PublisherNotMad()
    {
        PlayerPrefs.SetInt(PublisherInMad, 0);


    }
    

}
