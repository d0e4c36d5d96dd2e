/*
 * A target brick registers in AllBricks on start, rolls its life from the elapsed game time, and
 * picks a random place, angle, colour, size and drift. Each hit subtracts the current ball level.
 * When a brick dies, OnDestroy adds its starting life to Score and counts it toward the next ball
 * level. A brick that leaves the view alive costs a life.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBrick : MonoBehaviour {

    public Text Life;
    private Color[] colors = 
    {
       ColorFormula.Term255(240, 240, 240, 255),
       ColorFormula.Term255(229, 118, 118, 255),
       ColorFormula.Term255(128, 145, 229, 255),
       ColorFormula.Term255(122, 184, 113, 255),
       ColorFormula.Term255(17, 17, 17, 255),
       ColorFormula.Term255(86, 191, 183, 255)
    };
    public int life;
    private int maxLife;
    public bool ifTranslate = true;
    private Vector3 randomSpeed;
    void Start () {
        SmallGame1Controller.AllBricks.Add (this.gameObject);
        // Life scales with play time. At 120 s, max is 120 and min is 12, so life falls between 12
        // and 119 because the int Range excludes its upper end.
        int maxLifeNum = (int) (SmallGame1Controller.TimeForThisGame);
        int minLifeNum = maxLifeNum / 10;
        if (minLifeNum <= 0) minLifeNum = 1;
        if (maxLifeNum > 999) maxLifeNum = 1000;
        life = Random.Range (minLifeNum, maxLifeNum);
        maxLife = life;
        Life.text = life + "";
        transform.position = new Vector3(Random.Range (-8,9), Random.Range (-12,13), 0);
        transform.rotation = Quaternion.Euler (0, 0, Random.Range (0, 361));
        float randomSpeedFactor = Random.Range (0.005f, 0.03f);
        randomSpeed = new Vector3(Random.Range (-1f, 1f) * randomSpeedFactor, Random.Range (-1f, 1f) * randomSpeedFactor,0);
        ChangeSurface ();
    }

    void Update () {
        if (ifTranslate == true) {
            // The drift step is applied per frame and is not scaled by deltaTime. TimeEffect
            // pauses it by clearing ifTranslate.
            transform.Translate (randomSpeed);
        }
    }

    private void OnCollisionEnter2D (Collision2D collision) {
        life -= SmallGame1Controller.SpawnBallLevel;
        if (life <= 0) {
            Destroy (this.gameObject);
        }
        Life.text = life + "";
    }

    /// <summary>
    /// Any brick leaving the view is destroyed, but only a living one costs a life.
    /// </summary>
    private void OnBecameInvisible () {
        if (life > 0) {
            SmallGame1Controller.LeftLife--;
        }
        Destroy (this.gameObject);
    }

    private void ChangeSurface () {
        GetComponent<SpriteRenderer> ().color = colors[Random.Range (0, colors.Length)];
        float randomSize = Random.Range (1f, 3f);
        transform.localScale = new Vector3 (randomSize, randomSize, 1);
    }

    private void OnDestroy () {
        if (life <= 0) {
            SmallGame1Controller.brickDestroyNum++;
            // A level-up needs 25 + current level kills. At level 1, the 26th kill raises the
            // level to 2 and resets the count.
            SmallGame1Controller.LevelUpNeednum = 25 + SmallGame1Controller.SpawnBallLevel;
            if (SmallGame1Controller.brickDestroyNum == SmallGame1Controller.LevelUpNeednum) {
                SmallGame1Controller.SpawnBallLevel++;
                SmallGame1Controller.brickDestroyNum = 0;
            }
            if (SmallGame1Controller.SpawnBallLevel >= SmallGame1Controller.MaxLevel) {
                SmallGame1Controller.SpawnBallLevel = SmallGame1Controller.MaxLevel;
            }

            SmallGame1Controller.Score += maxLife;
        }
        SmallGame1Controller.AllBricks.Remove (this.gameObject);
    }
}
