/*
 * Gift item: shows the count stored under this object's name, adds feelingAmount to Sender's
 * feeling through Feeling.Set, and lowers the count by one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gift : MonoBehaviour {

    public string Sender;
    public int feelingAmount;
    public Text Amount;

    private void OnEnable()
    {
        ShowText();
    }

    public void AddFeeing()
    {

        Feeling.Set(Sender, feelingAmount);
 
    }

    public void DecreaseAmount()
    {
        // There is no floor, so a count of 0 becomes -1.
        int amount = PlayerPrefs.GetInt(name);
        amount -= 1;
        PlayerPrefs.SetInt(name, amount);
    }

    void ShowText()
    {

        Amount.text = PlayerPrefs.GetInt(name).ToString();
    }
}
