/*
 * SetName saves the chosen button's text under AweiName. On start, if ifShowName is set, the saved
 * name is displayed, using fontSize for names longer than three characters.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomMateName : MonoBehaviour
{
    public const string AweiName = "AweiName";
    public Text ChooseNameBtnText;
    public Text Name;
    public int fontSize;
    public bool ifShowName;
    void Start()
    {
        if (ifShowName)
        {
            string name = PlayerPrefs.GetString(RoomMateName.AweiName);
            if (name.Length > 3)
            {
                Name.fontSize = fontSize;
            }
            Name.text = name;
        }
    }
    public void SetName()
    {
        PlayerPrefs.SetString(RoomMateName.AweiName, ChooseNameBtnText.text);
    }
}
