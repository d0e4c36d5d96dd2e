/*
 * On start, shows or hides five outfit objects depending on whether each item's PlayerPrefs key
 * holds 1. Any other value, including an unset key, hides the item. Code that grants an item must
 * write 1 under the exact key string defined here.
 */
using UnityEngine;

public class ObjectForCham : MonoBehaviour 
{
    public const string Ring = "Ring";
    public const string Hat= "Hat";
    public const string CoolShirt = "CoolShirt";
    public const string CoolKuzi = "CoolKuzi";
    public const string CoolShoe = "CoolShoe";

    public const int RingCham=2;
    public const int HatCham = 2;
    public const int CoolShirtCham = 4;
    public const int CoolKuziCham = 3;
    public const int CoolShoeCham = 5;

    public GameObject RingGo;
    public GameObject HatGo;
    public GameObject CoolShirtGo;
    public GameObject CoolKuziGo;
    public GameObject CoolShoeGo;
    void Start ()
    {
        InitialModel();
	}
    /// <summary>
    /// Each item is checked on its own, so any combination of the five can be visible at once.
    /// </summary>
    void InitialModel()
    {
        if (PlayerPrefs.GetInt(Ring) == 1)
        {
            RingGo.SetActive(true);
        }
        else
        {
            RingGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(Hat) == 1)
        {
            HatGo.SetActive(true);
        }
        else
        {
            HatGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(CoolShirt) == 1)
        {
            CoolShirtGo.SetActive(true);
        }
        else
        {
            CoolShirtGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(CoolKuzi) == 1)
        {
            CoolKuziGo.SetActive(true);
        }
        else
        {
            CoolKuziGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(CoolShoe) == 1)
        {
            CoolShoeGo.SetActive(true);
        }
        else
        {
            CoolShoeGo.SetActive(false);
        }
    }
}
