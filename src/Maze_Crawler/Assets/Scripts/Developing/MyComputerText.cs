/*
 * Each time its panel is enabled, it copies the player's saved stats from PlayerPrefs into six
 * Text fields. It then shows exactly one of three computer intro objects, chosen by comparing the
 * saved ComputerModel number with the model constants that Computer defines.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyComputerText : MonoBehaviour
{
	public Text CodingText,ArtText,MusicText,PlanText,OriginalityText,HairText;
	public GameObject LowComputerIntro, MidComputerIntro, HighComputerIntro;
	
	void OnEnable()
	{
		PropertyText();
		ComputerIntroText();
	}

	void PropertyText()
	{
		CodingText.text = PlayerPrefs.GetInt("Coding").ToString();
		ArtText.text = PlayerPrefs.GetInt("Art").ToString();
		MusicText.text = PlayerPrefs.GetInt("Music").ToString();
		PlanText.text = PlayerPrefs.GetInt("Plan").ToString();
		// Originality is shown as a percentage, so it gets a "%" suffix, while the other stats are
		// bare numbers.
		OriginalityText.text = PlayerPrefs.GetInt("Originality").ToString()+"%";
		HairText.text = PlayerPrefs.GetInt("Hair").ToString();
	}

	void ComputerIntroText()
	{
        int ComputerModelInt = PlayerPrefs.GetInt("ComputerModel");
        if(ComputerModelInt == Computer.LowComputerNum){
            LowComputerIntro.SetActive(true);
            MidComputerIntro.SetActive(false);
            HighComputerIntro.SetActive(false);
        }else if(ComputerModelInt == Computer.MidComputerNum){
            LowComputerIntro.SetActive(false);
            MidComputerIntro.SetActive(true);
            HighComputerIntro.SetActive(false);
        }else{
            // Model 3 and any other value, including 0 from an unset key, fall through to the
            // high-end intro.
            LowComputerIntro.SetActive(false);
            MidComputerIntro.SetActive(false);
            HighComputerIntro.SetActive(true);   
        }
	}
}
