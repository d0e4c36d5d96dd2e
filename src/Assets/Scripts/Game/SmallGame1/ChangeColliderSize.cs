/*
 * Pins this object each frame to a fixed viewport position, so it follows any camera change.
 */
using UnityEngine;

public class ChangeColliderSize : MonoBehaviour {

    public Vector3 Screenpostion;

    void Update () {
        transform.position = Camera.main.ViewportToWorldPoint (Screenpostion);
    }
}
