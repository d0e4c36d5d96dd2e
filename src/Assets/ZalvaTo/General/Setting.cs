/*
 * Manages the settings panel. Each frame it eases the panel toward x -130 when ifclose is set and
 * toward x -50 otherwise, and it swaps the open and close buttons. It keeps the audio icons, the
 * static ifAudio flag and the saved IfAudio key in step. NameBtnController reads Setting.ifAudio,
 * and until some Setting has run Start that flag keeps its default of true.
 */
using UnityEngine;

public class Setting : MonoBehaviour 
{
    public GameObject SettingOpenBtn;
    public GameObject SettingCloseBtn;
    public GameObject ThanksPanel;
    public bool ifclose;
    public GameObject OpenAudio;
    public GameObject CloseAudio;
    public static bool ifAudio = true;
    public const string IfAudio = "IfAudio";
	void Start () 
	{
        if (!PlayerPrefs.HasKey(IfAudio))
        {
            PlayerPrefs.SetInt(IfAudio, 1);
        }
        if (PlayerPrefs.GetInt(IfAudio) == 1)
        {
            OpenAudio.SetActive(true);
            CloseAudio.SetActive(false);
            ifAudio = true;
        }
        else
        {
            OpenAudio.SetActive(false);
            CloseAudio.SetActive(true);
            ifAudio = false;
        }
	}
    private void Update()
    {
        if (ifclose)
        {
            // Lerping by Time.deltaTime * 8 closes a share of the remaining gap each frame; at 60
            // fps that is about 13 percent per frame, so the panel eases in rather than jumping.
            GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(GetComponent<RectTransform>().anchoredPosition, new Vector2(-130, GetComponent<RectTransform>().anchoredPosition.y), Time.deltaTime * 8);
        }
        else
        {
            GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(GetComponent<RectTransform>().anchoredPosition, new Vector2(-50, GetComponent<RectTransform>().anchoredPosition.y), Time.deltaTime * 8);
        }
    }
    public void OpenSetting()
    {
        ifclose = true;
        SettingOpenBtn.SetActive(false);
        SettingCloseBtn.SetActive(true);
    }
    public void CloseSetting()
    {
        ifclose = false;
        SettingOpenBtn.SetActive(true);
        SettingCloseBtn.SetActive(false);
    }
    public void OpenThanksPanel()
    {
        ThanksPanel.SetActive(true);
    }
    /// <summary>
    /// The flag, the two icons and the saved key are changed together so the next Start restores
    /// the same state.
    /// </summary>
    public void ChangeAudiosStatus()
    {
        if (ifAudio)
        {
            OpenAudio.SetActive(false);
            CloseAudio.SetActive(true);
            ifAudio = false;
            PlayerPrefs.SetInt(IfAudio, 0);
        }
        else
        {
            OpenAudio.SetActive(true);
            CloseAudio.SetActive(false);
            ifAudio = true;
            PlayerPrefs.SetInt(IfAudio,1);
        }
    }
}
