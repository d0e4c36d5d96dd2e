/*
 * A destination button on the outdoor map. Start reads the player's current map point from
 * ScenePoint. ShowChooseVehicle opens the vehicle page, picks this button's target point, turns
 * the distance into minutes for walking, bike and electric car, and writes each time into its
 * ChooseVehicleTimeText and label. For each mode it sets IfCaution by whether the arrival hour
 * falls within OpenTime to CloseTime, and it passes on the target scene, with "Home" resolved
 * through HomeModel.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutDoorBtn : MonoBehaviour
{
    /// <summary>
    /// The player's position on the map, read from ScenePoint; it stays (0, 0) when ScenePoint is
    /// unset.
    /// </summary>
    Vector2Int CurrentPoint;

    public GameObject ScenePoint;
    public bool IfHaveTwoPoint;
    public Vector2Int BtnPoint_BadHome;
    public Vector2Int BtnPoint_GoodHome;    //for good home

    public GameObject ChooseVehiclePageGo;
    public int OpenTime;
    public int CloseTime;
    public string TheSceneToGo;

    public Text FootTime, BikeTime, ElectroCarTime;        

    void Start()
    {
        if (ScenePoint != null)
        {
            if (ScenePoint.GetComponent<ScenePoint>().IfHaveTwoPoint)
            {
                // Any HomeModel other than "BadHome", including no value, selects the second
                // point.
                if(PlayerPrefs.GetString("HomeModel") == "BadHome")
                {
                    CurrentPoint = ScenePoint.GetComponent<ScenePoint>().CurrentPoint1;
                }
                else
                {
                    CurrentPoint = ScenePoint.GetComponent<ScenePoint>().CurrentPoint2;
                }

            }
            else
            {
                CurrentPoint = ScenePoint.GetComponent<ScenePoint>().CurrentPoint1;
            }

        }
    }

    public void ShowChooseVehicle()
    {
        ChooseVehiclePageGo.SetActive(true);
        ChooseVehiclePageGo.transform.localScale = new Vector3(0, 0, 0);
        ChooseVehiclePageGo.GetComponent<ShowVerticalLayOut>().ifSpread = true;

        Vector2Int BtnPoint;
        if (IfHaveTwoPoint)
        {
            if (PlayerPrefs.GetString("HomeModel") == "BadHome")
            {
                BtnPoint = BtnPoint_BadHome;
            }
            else
            {
                BtnPoint = BtnPoint_GoodHome;
            }
        }
        else
        {
            BtnPoint = BtnPoint_BadHome;
        }


        float distance;
        // Example: from (0, 0) to (3, 4) the distance is 5. A speed of 2 gives 2.5, truncated to 2
        // minutes; a speed of 10 gives 0, which is raised to 1.
        distance = Vector2Int.Distance(CurrentPoint, BtnPoint);
        int footSpeed = FootTime.GetComponent<ChooseVehicleTimeText>().Speed;
        int bikeSpeed = BikeTime.GetComponent<ChooseVehicleTimeText>().Speed;
        int electroCarSpeed = ElectroCarTime.GetComponent<ChooseVehicleTimeText>().Speed;

        int footTime = (int)(distance / footSpeed);
        if (footTime <= 0)
        {
            footTime = 1;
        }

        int bikeTime = (int)(distance / bikeSpeed);
        if (bikeTime <= 0)
        {
            bikeTime = 1;
        }

        int elecTime = (int)(distance / electroCarSpeed);
        if (elecTime <= 0)
        {
            elecTime = 1;
        }

        //set time
        FootTime.GetComponent<ChooseVehicleTimeText>().Time = footTime;
        BikeTime.GetComponent<ChooseVehicleTimeText>().Time = bikeTime;
        ElectroCarTime.GetComponent<ChooseVehicleTimeText>().Time = elecTime;

        FootTime.text = "消耗" + footTime + "分钟";
        BikeTime.text = "消耗" + bikeTime + "分钟";
        ElectroCarTime.text = "消耗" + elecTime + "分钟";

        CalculateIfInOpenTime(FootTime, footTime);
        CalculateIfInOpenTime(BikeTime, bikeTime);
        CalculateIfInOpenTime(ElectroCarTime, elecTime);


        //scene go
        string scene = PlayerPrefs.GetString("HomeModel");
        // Resolves the generic "Home" target on the first call only. After that the field holds
        // "BadHome" or "GoodHome", so later calls keep that choice even if HomeModel changes.
        if (TheSceneToGo == "Home")
        {
            if (scene == "BadHome")
            {
                TheSceneToGo = "BadHome";
            }
            else
            {
                TheSceneToGo = "GoodHome";
            }
        }

        FootTime.GetComponent<ChooseVehicleTimeText>().TheSceneToGo = TheSceneToGo;
        BikeTime.GetComponent<ChooseVehicleTimeText>().TheSceneToGo = TheSceneToGo;
        ElectroCarTime.GetComponent<ChooseVehicleTimeText>().TheSceneToGo = TheSceneToGo;
    }

    void CalculateIfInOpenTime(Text timeText, int consumeTime)
    {
        int h = DayTimeWeek.GetTime_H();
        // Works out the arrival hour, advancing it only when the minutes overflow. For 9:50 plus
        // 25 minutes, 75 / 60 = 1 gives hour 10; 23:50 plus 20 minutes wraps to 0.
        if (DayTimeWeek.GetTime_M() + consumeTime >= 60)
        {
            h = (h + (DayTimeWeek.GetTime_M() + consumeTime) / 60) % 24;
        }

        // Equal opening and closing hours mean always open, and neither of the later tests
        // applies.
        if (OpenTime == CloseTime)
        {
            timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = false;
        }
        if (OpenTime < CloseTime)
        {
            if (OpenTime <= h && h < CloseTime)
            {
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = false;
            }
            else
            {
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = true;
            }
        }
        // The opening hours wrap midnight: with open 20 and close 2, arriving at 23 or 1 is fine,
        // while arriving at 5 sets IfCaution.
        if (CloseTime < OpenTime)
        {
            if ((OpenTime <= h && h < 24) || (0 <= h && h < CloseTime))
            {
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = false;
            }
            else
            {
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = true;
            }
        }


    }



}
