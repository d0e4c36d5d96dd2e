/*
 * Stores the all-games score total in PlayerPrefs; game-over screens add to it through
 * ChangeAndGetAllScore, and the room label reads it whenever enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameRoom : MonoBehaviour {

    public const string GameRoomAllScore = "GameRoomAllScore";

    public Text ScoreText;

    private void OnEnable () {
        ScoreText.text = "已有积分：" + PlayerPrefs.GetInt (GameRoomAllScore);
    }

    public static int ChangeAndGetAllScore (int score) {
        int allScore = PlayerPrefs.GetInt (GameRoomAllScore) + score;
        PlayerPrefs.SetInt (GameRoomAllScore, allScore);
        return allScore;
    }
}
