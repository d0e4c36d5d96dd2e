/*
 * Runs the second game. NewPlay shows for five seconds, then the main ball appears. From then on,
 * the round clock runs and each press spends one unit of money to fire a ball that can knock the
 * main ball. Round state is static so the ball and the game-over screen can read it, and Start
 * resets it for each round.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmallGame2Controller : MonoBehaviour {

    public MoneyProperty money;
    public GameObject CautionCanvas_Go;
    public Transform ShootPoint;
    public GameObject SpawnBall;
    public const string Game2HighestScore = "Game2HighestScore";

    public GameObject GameOver;
    public GameObject MainBall;
    public GameObject NewPlay;
    public Text HitTimeText;
    public Text TimeText;
    public Text MoneyText;
    public static float TimeForThisGame;
    public static int HitTime;
    public static int Score;
    public static bool ifGame2Over;
    private int closeNewPlayTime = 5;
    private float newPlayTimer;

    void Start () {
        ifGame2Over = false;
        TimeForThisGame = 0;
        HitTime = 0;
        Score = 0;
        newPlayTimer = 0;
    }

    void Update () {
        if (ifGame2Over == false) {
            CloseNewPlay ();
            ClickAndSpawn ();
            ShowText ();
        }
    }

    public void ClickAndSpawn () {
        if (MoneyProperty.GetMoney () < 1) {
            //弹出检查框
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas> ().ShowCaution (CautionCanvas_Go, "你太穷了！");
            ifGame2Over = true;
            Instantiate (GameOver);
            return;
        }
        print (ShootPoint.position);
        // Only a touch that begins this frame fires. Mouse clicks are ignored while any finger is
        // down.
        if (Input.touchCount > 0) { // 如果有触摸
            if (Input.touches[0].phase == TouchPhase.Began) { // 并且是手指按下时
                Vector3 touchPostion = Camera.main.ScreenToWorldPoint (Input.touches[0].position);
                Spawn (touchPostion);
            }
        } else if (Input.GetMouseButtonDown (0)) {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
            print (mousePos);
            Spawn (mousePos);
        }
    }

    private void Spawn (Vector3 target) {
        money.SetMoney (-1);
        Vector3 spawnPos = Camera.main.ScreenToWorldPoint (ShootPoint.position);
        GameObject newItem = Instantiate (SpawnBall, spawnPos, Quaternion.identity);
        // SpawnBall2 reads target in its own Start, which runs after this assignment.
        newItem.GetComponent<SpawnBall2> ().target = target;
    }

    private void ShowText () {
        MoneyText.text = "￥" + MoneyProperty.GetMoney ();
        HitTimeText.text = "碰撞次数：" + HitTime;
        TimeText.text = "时间：" + TimeForThisGame.ToString ("f2");
    }

    private void CloseNewPlay () {
        // The clock is held while the intro is active, so TimeForThisGame excludes the five-second
        // intro.
        if (NewPlay.activeSelf) {
            newPlayTimer += Time.deltaTime;
            if (newPlayTimer >= closeNewPlayTime) {
                NewPlay.SetActive (false);
                // NewPlay is switched off here, so this branch and the main ball spawn happen
                // once.
                Instantiate (MainBall);
            }
        } else {
            TimeForThisGame += Time.deltaTime;
        }
    }
}
