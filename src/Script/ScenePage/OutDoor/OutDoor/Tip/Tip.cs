/*
 * Plays OpenClip, spawns a copy of TipCanvas and writes TipContent into its child named "Content";
 * Multiline gives the field an 8-line box in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tip : MonoBehaviour
{
    public GameObject TipCanvas;
    public AudioClip OpenClip;

    [Multiline(8)]
    public string TipContent;

    public void OpenTip()
    {
        AudioControll.PlayAudioWithClip(gameObject, OpenClip);
        GameObject temp;
        temp = Instantiate(TipCanvas);

        temp.transform.Find("Content").GetComponent<Text>().text = TipContent;
    }
}
