/*
 * Named integer counters kept in PlayerPrefs. AddTime reads, increments and writes back, and a key
 * that was never set reads as 0.
 */
using UnityEngine;

public class BehaviorTime : MonoBehaviour
{
    public const string ShowerTimeForClean = "ShowerTimeForClean";
    public static int Get(string time_Key)
    {
        return PlayerPrefs.GetInt(time_Key);
    }
    public static void AddTime(string time_Key)
    {
        int count = Get(time_Key);
        count += 1;
        PlayerPrefs.SetInt(time_Key, count);
    }
    public static void Set(string time_Key,int value)
    {
        PlayerPrefs.SetInt(time_Key, value);
    }
   
}
