/*
 * On enable, prices a cure at ten per health point below 100, so a saved Healthy of 70 gives 300.
 */
using UnityEngine;
using UnityEngine.UI;

public class CureMoney : MonoBehaviour
{
    public int Money;
    void OnEnable()
    {
        int Healthy = PlayerPrefs.GetInt("Healthy");
        int realMoney = (100-Healthy)*10;
        GetComponent<Text>().text = realMoney+"￥";
        Money = realMoney;
    }
}
