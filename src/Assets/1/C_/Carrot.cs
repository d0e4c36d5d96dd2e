/*
 * Destroys its game object on start unless the saved month is at most 1 and the saved day is at
 * most 7.
 */
using UnityEngine;

public class Carrot : MonoBehaviour {

    public const string CarrotLife = "CarrotLife";

    void Start () {
        int day = PlayerPrefs.GetInt("Day");
        if (PlayerPrefs.GetInt("Month") > 1 || day > 7)
        {
            Destroy(gameObject);
        }
    }
}
