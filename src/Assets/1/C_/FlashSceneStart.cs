using UnityEngine;
using UnityEngine.UI;
public class FlashSceneStart : MonoBehaviour {

    public GameObject Canvas;
    // Use this for initialization
    void Start () {
        Destroy(Canvas, 1);
    }
	
	// Update is called once per frame
	void Update () {
        GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime*3);

        // Lerp never lands exactly on clear, so the colour snaps once alpha is under 0.05.
        if (GetComponent<Image>().color.a - Color.clear.a < 0.05f)
        { GetComponent<Image>().color = Color.clear; }

    }
}
