/*
 * On start, shows either the normal or the better chair object according to the saved ChairModel
 * key, which defaults to the normal chair on first run.
 */
using UnityEngine;

public class Chair : MonoBehaviour
{
    public const string ChairModel = "ChairModel";
    public const int NormalChair = 1;
    public const int GoodChair = 2;
    public const int NormalChairHealth = 1;
    public const int GoodChairHealth = 0;
    public GameObject NormalChairGo;
    public GameObject GoodChairGo;
	void Start ()
    {
        if (!PlayerPrefs.HasKey(ChairModel))
        {
            PlayerPrefs.SetInt(ChairModel, NormalChair);
        }
        // Any saved value other than NormalChair, not just GoodChair, selects the better chair.
        if (PlayerPrefs.GetInt(ChairModel) == NormalChair)
        {
            NormalChairGo.SetActive(true);
            GoodChairGo.SetActive(false);
        }
        else
        {
            NormalChairGo.SetActive(false);
            GoodChairGo.SetActive(true);
        }
	}
    /// <summary>
    /// Writes a fixed 4 to the DevHealth key; nothing in this class reads that key back.
    /// </summary>
    public static void AllActionNoDicreaseHealth()
    {
        PlayerPrefs.SetInt("DevHealth", 4);
    }
}
