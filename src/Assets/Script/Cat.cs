/*
 * Moves the cat to a random point and a random heading whenever the in-game hour or minute from
 * DayTimeWeek changes.
 */
using UnityEngine;

public class Cat : MonoBehaviour
{
    public Transform[] Postions;
    private int time_HBefore;

    private int time_MBefore;
    int time_HAfter;
    int time_MAfter;
    // Start is called before the first frame update
    void Start()
    {
        
        // Starting at 0:00 makes the first Update reposition the cat unless the game time is
        // exactly 0:00.
        time_HAfter = 0;
        time_MAfter = 0;
    }
   


    // Update is called once per frame
    void Update()
    {
        time_HBefore = DayTimeWeek.GetTime_H();
        time_MBefore = DayTimeWeek.GetTime_M();
        if (time_HBefore != time_HAfter || time_MBefore != time_MAfter)           
        {

            transform.position = Postions[Random.Range(0,Postions.Length)].position;
            // Rotate adds to the child's current yaw, so headings accumulate rather than reset.
            transform.GetChild(0).Rotate(new Vector3(0, Random.Range(0,360), 0));

            time_HAfter = time_HBefore;
            time_MAfter = time_MBefore;
        }
    }

}
