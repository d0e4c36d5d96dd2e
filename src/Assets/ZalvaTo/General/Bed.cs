/*
 * Restores the bed shown in the scene from PlayerPrefs on start. On first run it seeds both the
 * bed model key and the bed health key with their "bad" values. The saved model then picks which
 * of the two bed objects is active and rewrites the health key to match it.
 */
using UnityEngine;

public class Bed : MonoBehaviour
{
    public const string BedHealth = "BedHealth";
    public const string BedModel = "BedModel";
    public const int BadBedHealth = 0;
    public const int GoodBedHealth = 1;
    public const int BadBedModel = 1;
    public const int GoodBedModel = 2;
    public GameObject BadBed;
    public GameObject GoodBed;
    private void Start()
    {
        if (!PlayerPrefs.HasKey(BedHealth))
        {
            PlayerPrefs.SetInt(BedHealth, BadBedHealth);
        }
        if (!PlayerPrefs.HasKey(BedModel))
        {
            PlayerPrefs.SetInt(BedModel, BadBedModel);
        }
        int model = PlayerPrefs.GetInt(BedModel);
        if (model == BadBedModel)
        {
            BadBed.SetActive(true);
            GoodBed.SetActive(false);
            PlayerPrefs.SetInt(BedHealth, BadBedHealth);
        }
        // A saved model other than 1 or 2 matches neither branch, so both objects and the health
        // key stay as they were.
        if (model == GoodBedModel)
        {
            BadBed.SetActive(false);
            GoodBed.SetActive(true);
            PlayerPrefs.SetInt(BedHealth, GoodBedHealth);
        }
    }
}
