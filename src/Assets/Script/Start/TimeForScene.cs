/*
 * Every frame, loads the home scene named by Home.GetActiveHome when the hour falls outside
 * StartShowTime up to EndShowTime. If Start is not below End, the window wraps midnight: with 22
 * and 6, hours 23 and 3 stay and hour 10 leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeForScene : MonoBehaviour
{
    public int StartShowTime, EndShowTime;

    private void Update()
    {
        int h = DayTimeWeek.GetTime_H();
        if (StartShowTime < EndShowTime)
        {
            if (h < StartShowTime || h >= EndShowTime)
            {
                SceneManager.LoadScene(Home.GetActiveHome());
            }
        }
        else
        {
            if ((h < StartShowTime || h > 24) && (h < 0 || h >= EndShowTime))
            {
                SceneManager.LoadScene(Home.GetActiveHome());
            }
        }

    }

}
