/*
 * Fires balls from SpawnPos toward the children of TargetPositions during its three-second
 * lifetime, treating both positions as screen coordinates.
 */
using UnityEngine;

public class SpawnBallEffect : MonoBehaviour {

    public Transform SpawnPos;
    public GameObject SpawnBall;
    public Transform TargetPositions;
    private float spawnInterval = 0.2f;
    private float spawnTimer = 0;

    void Start () {
        Destroy (gameObject, 3);
    }

    void Update () {
        // spawnTimer grows by deltaTime once for every child in this loop. Whichever child index
        // pushes it past 0.2 s gets the next ball, and then the timer resets.
        for (int i = 0; i < TargetPositions.childCount; i++) {
            spawnTimer += Time.deltaTime;
            if (spawnTimer >= spawnInterval) {
                Vector3 spawnPos = Camera.main.ScreenToWorldPoint (SpawnPos.position);
                Vector3 target = Camera.main.ScreenToWorldPoint (TargetPositions.GetChild (i).position);
                GameObject newItem = Instantiate (SpawnBall, spawnPos, Quaternion.identity);
                newItem.GetComponent<SpawnBall> ().target = target;

                spawnTimer = 0;
            }
        }
    }
}
