/*
 * Each time this object is enabled, it sets GameFinalProgress, the progress the game in
 * development must reach before it can be published. It picks the genre time key from the stored
 * first and second types: the _O key when the first type is the Develop.Orign value, otherwise the
 * _C key. If the second type matches none of the three genres, the target becomes 0.
 */
using UnityEngine;

public class DevPage : MonoBehaviour
{
    void OnEnable()
    {
        string type1 = PlayerPrefs.GetString("GameType1_InDev");
        string type2 = PlayerPrefs.GetString("GameType2_InDev");
        int progress_GameType = 0;
        if (type1 == "原创")
        {
            if (type2 == "角色扮演")
            {
                progress_GameType = PlayerPrefs.GetInt("RPGTime_O");
            }
            if (type2 == "模拟策略")
            {
                progress_GameType = PlayerPrefs.GetInt("SLGTime_O");
            }
            if (type2 == "益智休闲")
            {
                progress_GameType = PlayerPrefs.GetInt("SGTime_O");
            }
        }
        else
        {
            if (type2 == "角色扮演")
            {
                progress_GameType = PlayerPrefs.GetInt("RPGTime_C");
            }
            if (type2 == "模拟策略")
            {
                progress_GameType = PlayerPrefs.GetInt("SLGTime_C");
            }
            if (type2 == "益智休闲")
            {
                progress_GameType = PlayerPrefs.GetInt("SGTime_C");
            }
        }
        // This overwrites the target that Develop.SetNeedProgress stored when the genre was
        // picked, so any change to the genre time keys since then reaches the game in progress.
        PlayerPrefs.SetInt("GameFinalProgress", progress_GameType);
    }
}
