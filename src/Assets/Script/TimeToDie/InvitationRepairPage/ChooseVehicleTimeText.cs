/*
 * One travel-mode button on the vehicle page. OutDoorBtn.ShowChooseVehicle fills its Time,
 * IfCaution and target scene. Goout stores the chosen way, passes Time to DayTimeWeek.SetTime and
 * loads the scene. Start greys the button out when its vehicle is not owned or, outside home
 * scenes, when it is not the way the player came.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseVehicleTimeText : MonoBehaviour
{
    public int Speed;
    public int Time;
    public GameObject ChooseBtn;

    public const string OutDoorWay = "OutDoorWay";

    public string TheSceneToGo;        //switch scene

    public DayTimeWeek DayTimeWeek;

    public GameObject CautionCanvas_Go;
    public bool IfCaution;

    private void Start()
    {
        ShowCantUseImage();
    }

    void ShowCantUseImage()
    {

        // DisableBtn shows this child and turns off the Button component.
        Transform CantUseBG = ChooseBtn.transform.Find("CantUseBG");
        //not have vehicle
        if (PlayerPrefs.GetInt(Vehicle.BikeModel) == 0 && ChooseBtn.name.Contains("Bike"))
        {
            DisableBtn(CantUseBG);
        }
        if (PlayerPrefs.GetInt(Vehicle.ElectroCarModel) == 0 && ChooseBtn.name.Contains("ElectroCar"))
        {
            DisableBtn(CantUseBG);
        }
        //someway only for outdoor
        if (!SceneManager.GetActiveScene().name.Contains("Home"))
        {
            // Outside scenes whose name contains "Home", only the button whose name matches the
            // stored way stays usable, so the trip back uses the same mode.
            string lastWay = PlayerPrefs.GetString(OutDoorWay);
            if (ChooseBtn.name != lastWay)
            {
                DisableBtn(CantUseBG);
            }
            print(lastWay);
        }
    }

    void DisableBtn(Transform CantUseBG)
    {
        CantUseBG.gameObject.SetActive(true);
        ChooseBtn.GetComponent<Button>().enabled = false;
    }

    public void Goout()
    {
        if (IfCaution)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "计算出行时间后未营业！");
            return;
        }

        print(ChooseBtn.name);
        // The button's own name is the value Start compares against on the next scene.
        PlayerPrefs.SetString(OutDoorWay, ChooseBtn.name);

        DayTimeWeek.SetTime(0, Time);
        SceneManager.LoadScene(TheSceneToGo);
    }

}
