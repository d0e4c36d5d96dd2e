/*
 * Styles one plugin badge when it is enabled, using the parent object's name as the PlayerPrefs
 * key, so the parent must be named like Plugin's RPGPlug, SLGPlug or SGPlug constants. The stored
 * grade picks the letter shown on this Text and the colours of the parent's Image and Outline, the
 * sibling Title text and this text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PluginText : MonoBehaviour
{
    //生成插件的段落
    void OnEnable()
    {
        //获取玩家文章的信息
        GameObject PluginSpreadBox = transform.parent.gameObject;
        // Transform.Find with a plain name searches only the parent's direct children, so the
        // title must be a child named "Title" beside this object.
        GameObject PluginTitle =  PluginSpreadBox.transform.Find("Title").gameObject;
        string PluginName = PluginSpreadBox.name;
        string PluginLevel = PlayerPrefs.GetString(PluginName);
        if(PluginLevel == Plugin.LevelS){
            print(PluginName+"/"+PluginLevel);
            gameObject.GetComponent<Text>().text = "S";
            // Alpha is passed through unscaled, so 1 here means fully opaque.
            PluginSpreadBox.GetComponent<Image>().color = ColorFormula.Term255(238,217,96,1);
            PluginSpreadBox.GetComponent<Outline>().effectColor = ColorFormula.Term255(255,153,0,1);
            PluginTitle.GetComponent<Text>().color = ColorFormula.Term255(176,51,40,1);
            GetComponent<Text>().color = ColorFormula.Term255(176,51,40,1);
        }
        if(PluginLevel == Plugin.LevelA){
            print(PluginName+"/"+PluginLevel);
            gameObject.GetComponent<Text>().text = "A";
            PluginSpreadBox.GetComponent<Image>().color = ColorFormula.Term255(25,54,111,1);  
            PluginSpreadBox.GetComponent<Outline>().effectColor = ColorFormula.Term255(240,109,248,1);
            PluginTitle.GetComponent<Text>().color = ColorFormula.Term255(240,109,248,1);
            GetComponent<Text>().color = ColorFormula.Term255(240,109,248,1);
        }
        if(PluginLevel == Plugin.LevelB){
            gameObject.GetComponent<Text>().text = "B";
            PluginSpreadBox.GetComponent<Image>().color = ColorFormula.Term255(139,192,255,1);  
            PluginSpreadBox.GetComponent<Outline>().effectColor = ColorFormula.Term255(70,102,221,1);
            PluginTitle.GetComponent<Text>().color = ColorFormula.Term255(22,42,118,1);
            GetComponent<Text>().color = ColorFormula.Term255(22,42,118,1);
        }
        if(PluginLevel == Plugin.LevelC){
            gameObject.GetComponent<Text>().text = "C";
            PluginSpreadBox.GetComponent<Image>().color = ColorFormula.Term255(236,236,236,1);  
            GetComponent<Text>().color = ColorFormula.Term255(38,109,51,1);
            PluginTitle.GetComponent<Text>().color = ColorFormula.Term255(38,109,51,1);
            PluginSpreadBox.GetComponent<Outline>().effectColor = ColorFormula.Term255(131,201,144,1);       
        }
        // PlayerPrefs.GetString returns an empty string for a missing key, so a genre never found
        // shows a blank grey badge, while any other value leaves the badge as authored.
        if(PluginLevel == ""){
            gameObject.GetComponent<Text>().text = "";
            PluginSpreadBox.GetComponent<Image>().color = ColorFormula.Term255(184,184,184,1);
            PluginSpreadBox.GetComponent<Outline>().effectColor = ColorFormula.Term255(206,206,206,1);
            PluginTitle.GetComponent<Text>().color = ColorFormula.Term255(36,36,36,1);
            GetComponent<Text>().color = ColorFormula.Term255(36,36,36,1);
          
        }
    }
}
