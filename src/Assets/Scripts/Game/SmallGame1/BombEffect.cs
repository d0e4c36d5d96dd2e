/*
 * Clears the board on spawn. Every tracked brick gets life 0 before being destroyed, so its own
 * destroy handlers count it as a kill.
 */
using UnityEngine;

public class BombEffect : MonoBehaviour {

    void Start () {
        for (int i = 0; i < SmallGame1Controller.AllBricks.Count; i++) {
            SmallGame1Controller.AllBricks[i].GetComponent<TheBrick> ().life = 0;
            Destroy (SmallGame1Controller.AllBricks[i]);
        }
    }

}
