/*
 * On start, picks the old or new name canvas from the feeling status saved under this object's
 * name plus Feeling.Status: at least Feeling.JustKnow shows the new one, otherwise zero shows the
 * old one.
 */
using UnityEngine;

public class FeelingPaopleChangeCanvas : MonoBehaviour
{
    public GameObject OldNameCanvas;
    public GameObject NewNameCanvas;
    void Start()
    {
        if (PlayerPrefs.GetInt(Key()) >= Feeling.JustKnow)
        {
            OldNameCanvas.SetActive(false);
            NewNameCanvas.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(Key()) == 0)
        {
            OldNameCanvas.SetActive(true);
            NewNameCanvas.SetActive(false);
        }
    }
    public string Key()
    {
        return name + Feeling.Status;
    }
}
