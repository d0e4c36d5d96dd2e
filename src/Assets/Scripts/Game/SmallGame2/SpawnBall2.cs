/*
 * A second-game ball plays a sound and gets a single push toward target on start. It is destroyed
 * once out of view.
 */
using UnityEngine;

public class SpawnBall2 : MonoBehaviour {

    public float Speed;
    public Vector3 target;

    private Vector3 targetV3;
    private Rigidbody2D rigid;

    void Start () {
        AudioControll.PlayAudioNormal (gameObject);

        targetV3 = (target - this.transform.position).normalized;
        rigid = GetComponent<Rigidbody2D> ();
        rigid.AddForce (targetV3 * Speed);
    }

    private void OnBecameInvisible () {
        Destroy (this.gameObject);
    }
}
