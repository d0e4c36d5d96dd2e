/*
 * Restart button handler: deletes every PlayerPrefs key, the GameOver flag included, then loads
 * the Prepare scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

    public const string GameOverKey = "GameOver";

    public void RestartBtn()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Prepare");
    }
}
