/*
 * At start, shows the contact entry only when that character's stored feeling is above 50; a value
 * of exactly 50 hides it.
 */
using UnityEngine;

public class Mobile : MonoBehaviour {

    public GameObject Contact_Awei;

    private void Start()
    {
        IfShowContactAwei();
    }

    void IfShowContactAwei()
    {
        if(Feeling.Get("阿伟")>50)
        {
            Contact_Awei.SetActive(true);
        }
        else
        {
            Contact_Awei.SetActive(false);
        }
    }
}
