/*
 * On Start, it seeds PlayerPrefs with defaults for the computer model, the four base stats and
 * their maxima, then activates the one computer object that matches the saved model. Only missing
 * keys are written, so saved progress survives later runs. MyComputerText reads the same model key
 * to pick its intro panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Computer : MonoBehaviour
{
    public const string ComputerModel = "ComputerModel";
    public const int LowComputerNum = 1, MidComputerNum = 2, HighComputerNum = 3;
    public GameObject LowComputer,MidComputer,HighComputer;
    void Start()
    {
        // Seeded to the lowest model so that a new save starts with the basic computer.
        if(!PlayerPrefs.HasKey(ComputerModel)){
            PlayerPrefs.SetInt(ComputerModel,LowComputerNum);
        }
        if(!PlayerPrefs.HasKey("Coding")){
            PlayerPrefs.SetInt("Coding",Develop.Basic4Property);
        }
        if(!PlayerPrefs.HasKey("Music")){
            PlayerPrefs.SetInt("Music",Develop.Basic4Property);
        }
        if(!PlayerPrefs.HasKey("Art")){
            PlayerPrefs.SetInt("Art",Develop.Basic4Property);
        }
        if(!PlayerPrefs.HasKey("Plan")){
            PlayerPrefs.SetInt("Plan",Develop.Basic4Property);
        }
        if(!PlayerPrefs.HasKey("MaxCoding")){
            PlayerPrefs.SetInt("MaxCoding",Develop.InitMaxPropertyValue);
        }
        if(!PlayerPrefs.HasKey("MaxMusic")){
            PlayerPrefs.SetInt("MaxMusic",Develop.InitMaxPropertyValue);
        }
        if(!PlayerPrefs.HasKey("MaxArt")){
            PlayerPrefs.SetInt("MaxArt",Develop.InitMaxPropertyValue);
        }
        if(!PlayerPrefs.HasKey("MaxPlan")){
            PlayerPrefs.SetInt("MaxPlan",Develop.InitMaxPropertyValue);
        }
        // Must run after the seeding above, because on a first run the model key would otherwise
        // read 0 and fall into the high-end branch.
        IntialComputer();
    }
    void IntialComputer(){
        int ComputerModelInt = PlayerPrefs.GetInt(ComputerModel);
        if(ComputerModelInt == LowComputerNum){
            LowComputer.SetActive(true);
            MidComputer.SetActive(false);
            HighComputer.SetActive(false);
        }else if(ComputerModelInt == MidComputerNum){
            LowComputer.SetActive(false);
            MidComputer.SetActive(true);
            HighComputer.SetActive(false);    
        }else{
            // Catches model 3 and any unexpected value.
            LowComputer.SetActive(false);
            MidComputer.SetActive(false);
            HighComputer.SetActive(true);
        }
    }
}
