/*
 * When its brick is killed, this launches eight balls, each from child i of SpawnPos toward child
 * i of TargetPos. Both transforms need at least eight children.
 */
using UnityEngine;

public class SplitBrick : MonoBehaviour {

    public GameObject SpawnBall;
    public Transform SpawnPos;
    public Transform TargetPos;

    private void OnDestroy () {
        if (gameObject.GetComponent<TheBrick> ().life <= 0) {
            for (int i = 0; i < 8; i++) {
                GameObject newItem = Instantiate (SpawnBall, SpawnPos.GetChild (i).position, Quaternion.identity);
                newItem.GetComponent<SpawnBall> ().target = TargetPos.GetChild (i).position;
            }
        }
    }
}
