/*
 * Spawns Effect when its brick is destroyed with life at or below zero. It uses the prefab's own
 * position or the brick's, depending on IfInEffectOwnPos.
 */
using UnityEngine;

public class SpecialBrickInsAnim : MonoBehaviour {

    public GameObject Effect;
    public bool IfInEffectOwnPos = false;

    private void OnDestroy () {
        if (gameObject.GetComponent<TheBrick> ().life <= 0) {
            if (IfInEffectOwnPos == true) {
                Instantiate (Effect);
            } else {
                Instantiate (Effect, transform.position, Quaternion.identity);
            }
        }
    }
}
