/*
 * Each frame, shows the PlayerPrefs integer keyed by this object's name, followed by a percent
 * sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowProgressInUpdateWithPlayerPrefs : MonoBehaviour
{
    public const string MusicProduceProgress = "MusicProduceProgress";
    public const string PaintProgress = "PaintProgress";



    void Update()
    {
        int progress = PlayerPrefs.GetInt(name);
        GetComponent<Text>().text = progress + "%";
    }
}
