/*
 * Shows the application version followed by a fixed suffix in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Version : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = Application.version + " Evrivo";
    }

}
