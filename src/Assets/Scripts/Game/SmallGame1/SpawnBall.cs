/*
 * A fired ball sets its velocity toward target at Speed on start. Each collision plays a sound and
 * spends one life.
 */
using UnityEngine;

public class SpawnBall : MonoBehaviour {

    public float Speed;
    public Vector3 target;

    private Vector3 targetV3;
    private Rigidbody2D rigid;
    public int life;

    void Start () {
        targetV3 = (target - this.transform.position).normalized;
        rigid = GetComponent<Rigidbody2D> ();
        rigid.velocity = targetV3 * Speed;
    }

    private void OnCollisionEnter2D (Collision2D collision) {
        AudioControll.PlayAudioNormal (gameObject);

        life--;
        // With life 3, the third collision destroys the ball.
        if (life == 0) {
            Destroy (this.gameObject);
        }
    }
}
