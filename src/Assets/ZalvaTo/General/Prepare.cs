/*
 * Runs the launch scene. Awake initialises the ad SDK and preloads ads, printing any exception
 * instead of stopping. Start either plays the start video and loads the saved scene three seconds
 * later, or loads it at once. LoadScene seeds HomeModel and LastGameScene with BadHome on first
 * run, so a fresh save opens the scene named by that value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Together;

public class Prepare : MonoBehaviour
{
    public const string LastGameScene = "LastGameScene";
    /// <summary>
    /// Being static, the count lives for the whole app process, so the video plays only on the
    /// first pass through Start.
    /// </summary>
    public static int playStartNum = 1;
    public UnityEngine.Video.VideoPlayer StartVideo;
    string appid = "YOUR_TGSDK_APP_ID";
    void Awake()
    {
        try
        {
            TGSDK.Initialize(appid);//tag 广告
            TGSDK.PreloadAd();
        }
        catch (System.Exception e)
        {
            print(e.StackTrace);
        }
    }
    void Start()
    {
        try
        {
            if (playStartNum <= 1)
            {
                StartVideo.Play();
                playStartNum++;
                Invoke("LoadScene", 3);
            }
            else
            {
                LoadScene();
            }
        }
        catch (System.Exception e)
        {
            print(e.StackTrace);
        }
    }
    private void LoadScene()
    {
        if (!PlayerPrefs.HasKey(Home.HomeModel))
        {
            PlayerPrefs.SetString(Home.HomeModel, Home.BadHome);
        }
        if (!PlayerPrefs.HasKey(LastGameScene))
        {
            PlayerPrefs.SetString(LastGameScene, Home.BadHome);
        }
        // In each game scene, ScenePoint overwrites LastGameScene with that scene's name.
        SceneManager.LoadScene(PlayerPrefs.GetString(LastGameScene));
    }
}
