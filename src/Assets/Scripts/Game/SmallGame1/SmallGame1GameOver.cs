/*
 * Fills the round summary on start from SmallGame1Controller's static Score. Its buttons reload
 * either the game scene or the room scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SmallGame1GameOver : MonoBehaviour {

    public Text ThisScore;
    public Text HighestScore;
    public Text AllScore;

    // Start is called before the first frame update
    void Start () {
        ShowText ();
    }

    private void ShowText () {
        ThisScore.text = "本次积分：" + SmallGame1Controller.Score;
        HighestScore.text = "最高分：" + SmallGame1Controller.GetHighestScore ();
        // Each time this screen starts, the round's score is added to the saved total.
        AllScore.text = "总积分：" + GameRoom.ChangeAndGetAllScore (SmallGame1Controller.Score);
    }

    public void Again () {
        SceneManager.LoadScene ("SmallGame1");
    }

    public void Back () {
        SceneManager.LoadScene ("GameRoom");
    }
}
