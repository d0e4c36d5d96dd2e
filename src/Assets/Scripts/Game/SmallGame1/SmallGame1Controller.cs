/*
 * Runs the brick game. Five independent timers spawn brick kinds at random intervals, each press
 * spends one unit of money to fire a ball at the pointer, and the UI texts refresh every frame.
 * Round state lives in static fields that the brick, ball and effect scripts change directly, so
 * Start must reset them for each round. Once ifGameOver is set, by lack of money or lives, Update
 * stops all of this.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SmallGame1Controller : MonoBehaviour {

    public MoneyProperty money;
    public static int MaxLevel = 25;

    public GameObject CautionCanvas_Go;
    public Transform ShootPoint;
    public GameObject MainWhiteBall;
    public GameObject TheBrick;
    /// <summary>
    /// Each brick kind has a pair of timers: ins...Timer is the current wait, and judge...Time is
    /// the time elapsed since that kind last spawned.
    /// </summary>
    private float insBrickTimer = 0;
    private float judgeBrickTime = 0;
    public GameObject TheSplitBrick;
    private float insSplitBrickTimer = 0;
    private float judgeSplitBrickTime = 0;
    public GameObject TheTimeBrick;
    private float insTimeBrickTimer = 0;
    private float judgeTimeBrickTime = 0;
    public GameObject TheBombBrick;
    private float insBombBrickTimer = 0;
    private float judgeBombBrickTime = 0;
    public GameObject TheSpawnBallBrick;
    private float insSpawnBallBrickTimer = 0;
    private float judgeSpawnBallBrickTime = 0;
    public static float TimeForThisGame;
    public static int brickDestroyNum = 0;
    public static int LevelUpNeednum = 0;
    /// <summary>
    /// TheBrick subtracts one from LeftLife for each brick that leaves the view while still alive.
    /// </summary>
    public static int LeftLife;
    public bool ifGameOver;
    public static int Score = 0;
    public static int SpawnBallLevel = 1;
    public const string Game1HighestScore = "Game1HighestScore";

    public GameObject GameOver;
    public GameObject NewPlay;
    public Text Level;
    public Text LeftLifeText;
    public Text ScoreText;
    public Text MoneyText;

    /// <summary>
    /// Bricks add themselves here in Start and remove themselves in OnDestroy. The bomb and time
    /// effects walk this list.
    /// </summary>
    public static List<GameObject> AllBricks = new List<GameObject> ();

    // Start is called before the first frame update
    void Start () {
        SpawnBallLevel = 1;
        LeftLife = 2;
        ifGameOver = false;
        Score = 0;
        brickDestroyNum = 0;
        // The first waits are 5 s for a normal brick, 15 s for split, 30 s for time, 65 s for
        // spawn-ball and 100 s for bomb. After that, each timer draws a fresh random wait.
        insBrickTimer = 5;
        judgeBrickTime = 0;
        insSplitBrickTimer = 15;
        judgeSplitBrickTime = 0;
        insTimeBrickTimer = 30;
        judgeTimeBrickTime = 0;
        insBombBrickTimer = 100;
        judgeBombBrickTime = 0;
        insSpawnBallBrickTimer = 65;
        judgeSpawnBallBrickTime = 0;
        TimeForThisGame = 0;
    }

    // Update is called once per frame
    void Update () {
        if (ifGameOver == false) {
            InsTheBrick ();
            InsTheSplitBrick ();
            InsTheTimeBrick ();
            InsTheBombBrick ();
            InsTheSpawnBallBrick ();
            ClickAndSpawn ();

            TimeForThisGame += Time.deltaTime;
            ChangeLevel ();
            print (brickDestroyNum);

            Life ();
            ShowScore ();
            ShowMoney ();
        }
    }

    public void ClickAndSpawn () {
        // The money check runs before input is read, so having less than one unit ends the round
        // even without a press.
        if (MoneyProperty.GetMoney () < 1) {
            //弹出检查框
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas> ().ShowCaution (CautionCanvas_Go, "你太穷了！");
            ifGameOver = true;
            Instantiate (GameOver);
            return;
        }
        print (ShootPoint.position);
        if (Input.touchCount > 0) { // 如果有触摸
            if (Input.touches[0].phase == TouchPhase.Began) { // 并且是手指按下时
                // Only a touch that begins this frame fires. While any finger is down, the mouse
                // branch is skipped.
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
        // ShootPoint.position is treated as screen pixels and converted to world space, the same
        // way as the pointer.
        Vector3 spawnPos = Camera.main.ScreenToWorldPoint (ShootPoint.position);
        GameObject newItem = Instantiate (MainWhiteBall, spawnPos, Quaternion.identity);
        // SpawnBall reads target in its own Start, which runs after this assignment.
        newItem.GetComponent<SpawnBall> ().target = target;
    }

    private void InsTheBrick () {
        judgeBrickTime += Time.deltaTime;
        if (judgeBrickTime >= insBrickTimer) {
            NewPlay.SetActive (false);
            Instantiate (TheBrick);
            judgeBrickTime = 0;
            // The float Range includes both ends, so the next normal brick may come anywhere from
            // 0 to 4.5 s later.
            insBrickTimer = Random.Range (0, 4.5f);
        }
    }

    private void InsTheSplitBrick () {
        judgeSplitBrickTime += Time.deltaTime;
        if (judgeSplitBrickTime >= insSplitBrickTimer) {
            Instantiate (TheSplitBrick);
            judgeSplitBrickTime = 0;
            insSplitBrickTimer = Random.Range (4f, 10f);
        }
    }

    private void InsTheTimeBrick () {
        judgeTimeBrickTime += Time.deltaTime;
        if (judgeTimeBrickTime >= insTimeBrickTimer) {
            Instantiate (TheTimeBrick);
            judgeTimeBrickTime = 0;
            insTimeBrickTimer = Random.Range (10f, 40f);
        }
    }

    private void InsTheBombBrick () {
        judgeBombBrickTime += Time.deltaTime;
        if (judgeBombBrickTime >= insBombBrickTimer) {
            Instantiate (TheBombBrick);
            judgeBombBrickTime = 0;
            insBombBrickTimer = Random.Range (20f, 60f);
        }
    }

    private void InsTheSpawnBallBrick () {
        judgeSpawnBallBrickTime += Time.deltaTime;
        if (judgeSpawnBallBrickTime >= insSpawnBallBrickTimer) {
            Instantiate (TheSpawnBallBrick);
            judgeSpawnBallBrickTime = 0;
            insSpawnBallBrickTimer = Random.Range (18f, 50f);
        }
    }

    private void ChangeLevel () {
        Level.text = "球等级：" + SpawnBallLevel;
    }

    private void Life () {
        // LeftLife is clamped to zero for display, and GameOver is created in the same frame that
        // lives run out.
        if (LeftLife <= 0) {
            LeftLife = 0;
            ifGameOver = true;

            Instantiate (GameOver);
        }
        LeftLifeText.text = "生命剩余：" + LeftLife;
    }

    private void ShowScore () {
        ScoreText.text = "获得积分：" + Score;
    }

    private void ShowMoney () {
        MoneyText.text = "￥" + MoneyProperty.GetMoney ();
    }

    /// <summary>
    /// Compares Score with the stored best, which reads as 0 when absent. It writes Score only if
    /// it is higher and returns the larger value.
    /// </summary>
    public static int GetHighestScore () {
        int thisScore = Score;
        int highestScore = PlayerPrefs.GetInt (Game1HighestScore);
        if (thisScore > highestScore) {
            PlayerPrefs.SetInt (Game1HighestScore, thisScore);
            highestScore = thisScore;
        }
        return highestScore;
    }
}
