/*
 * Writes the typed price into slot 5 of the game record named by key, shows it on the label and
 * closes the confirm panel; an empty entry is saved as 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameInfo : MonoBehaviour
{
    public string key;
    public InputField PriceInput;
    public Text PriceText;
    public GameObject ConfirmPriceBg;
    public void ChangePrice()
    {
            string price = PriceInput.text;
            if (price == "") { price = "0"; }
            Game.SetGameOneInfoValue(key, 5, price);
            PriceText.text = price;

            ConfirmPriceBg.SetActive(false);
    }
}
