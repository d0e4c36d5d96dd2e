/*
 * Drives a character's name button. Its talk methods show dialogue through ChatImage, using the
 * child Text label as the speaker, and advance per-instance line counters. Each talk spends two
 * minutes through dayTimeWeek and may play a sound. Some variants save story progress in
 * PlayerPrefs so that, once a sequence ends, later clicks repeat its final line. The class also
 * opens this character's vertical menu while closing the others, and can switch to a portrait game
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class NameBtnController : MonoBehaviour
{
    string tagName;
    public GameObject ChatImageCanvas;
    public DayTimeWeek dayTimeWeek;

    [System.Serializable]
    public class Chat
    {
        public string[] ChatText;
    }
    public Chat chat = new Chat();
    public string[] specialChat;//特殊对话
    public GameObject VerticalLayOut_Active;
    int ChatIndex;
    int SpecialChatIndex;
    private void Start()
    {
        // The speaker name is read once here, so later changes to the child Text do not change the
        // name passed to ChatImage.
        tagName = gameObject.GetComponentInChildren<Text>().text;
    }
    public void NormalChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        NormalChatTime(2);

    }
    /// <summary>
    /// Shows one line per click and wraps to the first after the last; with 3 lines the index goes
    /// 0, 1, 2, 0.
    /// </summary>
    public void ChatInIndex()
    {
        ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, chat.ChatText, ChatIndex);
        ChatIndex++;
        if (ChatIndex == chat.ChatText.Length)
        {
            ChatIndex = 0;//重置
        }
        NormalChatTime(2);
    }
    /// <summary>
    /// Up to day 5 it walks chat.ChatText until the second-to-last line has shown, then sets
    /// CarrotLife to 1 so later clicks show only the last line. With 4 lines, clicks show 0, 1, 2,
    /// then 3 every time. After day 5 it does the same with specialChat and CarrotLife 2.
    /// </summary>
    public void CarrotChat()
    {
        if (DayTimeWeek.GetDay() <= 5)
        {
            if (PlayerPrefs.GetInt("CarrotLife") == 1)
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, chat.ChatText, chat.ChatText.Length - 1);
            }
            else
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, chat.ChatText, ChatIndex);
                ChatIndex++;
                if (ChatIndex == chat.ChatText.Length - 1)
                {
                    PlayerPrefs.SetInt("CarrotLife", 1);
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("CarrotLife") == 2)
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, specialChat, specialChat.Length - 1);
            }
            else
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, specialChat, SpecialChatIndex);
                SpecialChatIndex++;
                if (SpecialChatIndex == specialChat.Length - 1)
                {
                    PlayerPrefs.SetInt("CarrotLife", 2);
                }
            }
        }
        NormalChatTime(2);
    }
    /// <summary>
    /// After the last line has shown, it saves Feeling.JustKnow under the parent
    /// FeelingPaopleChangeCanvas key and swaps its children named New and Old. This makes the new
    /// name appear without waiting for that component's Start.
    /// </summary>
    public void FeelingPeopleTalk()
    {
        NormalChatTime(2);
        ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, chat.ChatText, ChatIndex);
        ChatIndex++;
        if (ChatIndex == chat.ChatText.Length)
        {
            GameObject go = GetComponentInParent<FeelingPaopleChangeCanvas>().gameObject;
            PlayerPrefs.SetInt(go.GetComponent<FeelingPaopleChangeCanvas>().Key(), Feeling.JustKnow);
            go.transform.Find("New").gameObject.SetActive(true);
            go.transform.Find("Old").gameObject.SetActive(false);
        }
    }
    public const string XiaoDingEvent = "XiaoDingEvent";
    /// <summary>
    /// While XiaoDingEvent is 0 the lines play in order, and the flag becomes 1 after the last one.
    /// From then on only the final line is shown, and on the click that finishes the sequence it is
    /// shown a second time.
    /// </summary>
    public void XiaoDingTalk()
    {
        NormalChatTime(2);
        if (PlayerPrefs.GetInt(XiaoDingEvent) == 0)
        {
            ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, chat.ChatText, ChatIndex);
            ChatIndex++;
            if (ChatIndex == chat.ChatText.Length)
            {
                PlayerPrefs.SetInt(XiaoDingEvent, 1);
            }
        }
        if (PlayerPrefs.GetInt(XiaoDingEvent) == 1)
        {
            ChatIndex = chat.ChatText.Length - 1;
            ChatImage.ChatNormalInIndex(ChatImageCanvas, tagName, chat.ChatText, ChatIndex);
        }
    }
    /// <summary>
    /// The sound plays only if Setting.ifAudio is on and an AudioSource is attached; time advances
    /// through dayTimeWeek either way.
    /// </summary>
    private void NormalChatTime(int minute)
    {
        
        if (Setting.ifAudio)
        {
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
        }
        dayTimeWeek.SetTime(0, minute);
    }
    public void ShowVerticalLayOutFuc()
    {
        AudioControll.PlayAudioNormal(gameObject);
        CLoseOtherVerticalLayOut(VerticalLayOut_Active);
    }
    /// <summary>
    /// The target is activated at zero scale with ifSpread set before the tag search, so it is
    /// found and then skipped by the inequality check. FindGameObjectsWithTag returns only active
    /// objects, so inactive layouts are not touched. Every tagged object must carry
    /// ShowVerticalLayOut.
    /// </summary>
    void CLoseOtherVerticalLayOut(GameObject layoutGo)
    {
        layoutGo.SetActive(true);
        layoutGo.transform.localScale = new Vector3(0, 0, 0);
        layoutGo.GetComponent<ShowVerticalLayOut>().ifSpread = true;
        GameObject[] allLayOut = GameObject.FindGameObjectsWithTag("VerticalLayOut");
        for (int i = 0; i < allLayOut.Length; i++)
        {
            if (allLayOut[i] != layoutGo)
            {
                allLayOut[i].GetComponent<ShowVerticalLayOut>().ifSpread = false;
            }
        }
    }
    public string GameScene;
    /// <summary>
    /// Orientation is forced to portrait before the scene named by GameScene is loaded.
    /// </summary>
    public void GotoGameScene()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        SceneManager.LoadScene(GameScene);
    }
}
