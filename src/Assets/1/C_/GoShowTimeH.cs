/*
 * Shows or hides an object at start by the current hour and weekday: hidden on any listed day,
 * otherwise visible only inside the hour window.
 */
using UnityEngine;
public class GoShowTimeH : MonoBehaviour {

    public int StartShowTime;
    public int EndShowTime;
    public string[] TheDayNotShow;

   
	void Start () {

        int now_h = DayTimeWeek.GetTime_H();
        Show(StartShowTime,EndShowTime,now_h,TheDayNotShow,gameObject);
	}

    /// <summary>
    /// When start &lt; end the window is [start, end); otherwise it wraps past midnight, so start
    /// 22 and end 3 show at hours 22 to 24 and 0 to 2.
    /// </summary>
    public void Show(int startShowTime, int endShowTime,int now_h,string[] theDayNotShow,GameObject go)
    {

        string weekGet = DayTimeWeek.GetWeek();

        // Cleared on a matching weekday, which skips the hour test entirely.
        bool ifNotShop = true;
        for(int i=0;i<theDayNotShow.Length;i++)
        {

            if(weekGet==theDayNotShow[i])
            {
                go.SetActive(false);
                ifNotShop = false;
                
            }
            
        }

        if(ifNotShop)
        {
            if (startShowTime<endShowTime)
            {
                if(now_h>=startShowTime && now_h <endShowTime)
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }
            else
            {
                // Equal start and end also land here, which shows the object at every hour from 0
                // to 24.
                if((now_h>=startShowTime&&now_h<=24 )||(now_h>=0&& now_h<endShowTime))
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
    }
}
