/*
 * When the screen starts, it shows the round score, updates the stored best and adds to the
 * all-games total. The buttons reload either scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SmallGame2GameOver : MonoBehaviour {

    public Text ThisScore;
    public Text HighestScoreText;
    public Text AllScore;

    // Start is called before the first frame update
    void Start () {
        ShowText ();
    }

    private void ShowText () {
        // The score is seconds times hits, truncated, so 12.7 s with 3 hits gives 38.
        int thisScore = (int) (SmallGame2Controller.TimeForThisGame * SmallGame2Controller.HitTime);
        ThisScore.text = "本次积分：" + thisScore;
        HighestScoreText.text = "最高分：" + GetHighestScore (thisScore);
        AllScore.text = "总积分：" + GameRoom.ChangeAndGetAllScore (thisScore);
    }

    public void Again () {
        SceneManager.LoadScene ("SmallGame2");
    }

    public void Back () {
        SceneManager.LoadScene ("GameRoom");
    }

    /// <summary>
    /// Keeps the larger of the stored best (0 when absent) and this score, writing it back only
    /// when it improves.
    /// </summary>
    public int GetHighestScore (int thisScore) {
        int highestScore = PlayerPrefs.GetInt (SmallGame2Controller.Game2HighestScore);
        if (thisScore > highestScore) {
            PlayerPrefs.SetInt (SmallGame2Controller.Game2HighestScore, thisScore);
            highestScore = thisScore;
        }
        return highestScore;
    }
}
