/*
 * Mirrors the in-development game name from PlayerPrefs into this Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameNameInTitle : MonoBehaviour
{
    void Update()
    {
        gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("GameName_InDev");  }
}
