/*
 * Holds the PlayerPrefs key and the two string values that name the current home model, and reads
 * the saved one back.
 */
using UnityEngine;
public class Home : MonoBehaviour
{
    public const string HomeModel = "HomeModel";
    public const string BadHome= "BadHome";
    public const string GoodHome= "GoodHome";
    void Start () {	}
    public static string GetActiveHome()
    {
        return PlayerPrefs.GetString(Home.HomeModel);
    }
}
