/*
 * Deletes every PlayerPrefs key and loads the Prepare scene, so all state returns to its first-run
 * defaults.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void RestartGame()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Prepare");
    }
}
