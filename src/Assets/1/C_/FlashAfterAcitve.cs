/*
 * Fades its Image toward opaque black, then back to clear, and then deactivates itself, resetting
 * ifShow for the next activation; FlashCanvas is destroyed two seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashAfterAcitve : MonoBehaviour {

    public GameObject FlashCanvas;
    bool ifShow = true;
	// Use this for initialization
	void Start () {
        Destroy(FlashCanvas, 2);
	}
	
	// Update is called once per frame
	void Update () {

        if (ifShow)
        {
            // Each frame closes deltaTime*8 of the remaining gap, about 13% at 60 fps, so the fade
            // slows as it nears black.
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.black, Time.deltaTime * 8);

            // Switches direction once alpha is within 0.03 of opaque.
            if (Color.black.a - GetComponent<Image>().color.a < 0.03f)
            {
                ifShow = false;

            }
        }
        else
        {
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime * 8);

            if (GetComponent<Image>().color.a - Color.clear.a < 0.03f)
            {
                GetComponent<Image>().color = Color.clear;
                ifShow = true;
                gameObject.SetActive(false);
            }

        }



    }
}
