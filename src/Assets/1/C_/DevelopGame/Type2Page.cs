/*
 * On enable, shows the first type of the game in development and takes the RPG, SLG and SG time
 * counters from either the _O or the _C set of keys according to that type.
 */
using UnityEngine;
using UnityEngine.UI;

public class Type2Page : MonoBehaviour
{
    public Text RPGTimeText;
    public Text SLGTimeText;
    public Text SGTimeText;
    public Text Type1Text;
    private void OnEnable()
    {
        int rpg;
        int slg;
        int sg;
        // Any other stored value, including a missing key, falls through to the _C counters.
        if (PlayerPrefs.GetString("GameType1_InDev") == "原创")
        {
            Type1Text.text = "原创";
             rpg = PlayerPrefs.GetInt("RPGTime_O");
             slg = PlayerPrefs.GetInt("SLGTime_O");
             sg = PlayerPrefs.GetInt("SGTime_O");
        }
        else
        {
            Type1Text.text = "抄袭";
            rpg = PlayerPrefs.GetInt("RPGTime_C");
            slg = PlayerPrefs.GetInt("SLGTime_C");
            sg = PlayerPrefs.GetInt("SGTime_C");
        }

        RPGTimeText.text = rpg.ToString();
        SLGTimeText.text = slg.ToString();
        SGTimeText.text = sg.ToString();
        print(PlayerPrefs.GetString("GameType1_InDev"));


    }

    
}
