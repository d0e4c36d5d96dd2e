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
            string texts = PriceInput.text;
            if (texts == "") { texts = "0"; }
            Game.SetGameOneInfoValue(key, 5, texts);
            PriceText.text = texts;

            ConfirmPriceBg.SetActive(false);
    }
}
