using UnityEngine;
using UnityEngine.UI;

public class TextForProperty : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // The object's name minus "Text" is the PlayerPrefs key shown, so an object named
        // "MoneyText" shows the int under "Money".
        string property = gameObject.name.Replace("Text", "");
        GetComponent<Text>().text = PlayerPrefs.GetInt(property).ToString();
    }
}
