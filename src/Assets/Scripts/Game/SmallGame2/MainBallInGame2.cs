/*
 * The player's ball in the second game. Hits from objects whose name contains SpawnBall add to
 * HitTime, and leaving the view ends the round, creating GameOver only the first time.
 */
using UnityEngine;

public class MainBallInGame2 : MonoBehaviour {

    private void OnCollisionEnter2D (Collision2D collision) {
        if (collision.gameObject.name.Contains ("SpawnBall")) {
            SmallGame2Controller.HitTime++;
        }
    }

    public GameObject GameOver;

    private void OnBecameInvisible () {
        if (!SmallGame2Controller.ifGame2Over) Instantiate (GameOver);
        SmallGame2Controller.ifGame2Over = true;
        Destroy (gameObject);
    }
}
