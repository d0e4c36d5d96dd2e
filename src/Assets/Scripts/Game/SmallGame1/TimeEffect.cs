/*
 * Pauses brick drift for five seconds while its sprite grows toward scale 100 and fades out, then
 * destroys itself. OnDestroy lets every tracked brick move again.
 */
using UnityEngine;

public class TimeEffect : MonoBehaviour {

    private int effectTime = 5;
    private float timer = 0;

    void Start () {

    }

    void Update () {
        timer += Time.deltaTime;
        if (timer <= effectTime) {
            // The pause is reapplied every frame, so bricks spawned during the effect also stop.
            for (int i = 0; i < SmallGame1Controller.AllBricks.Count; i++) {
                SmallGame1Controller.AllBricks[i].GetComponent<TheBrick> ().ifTranslate = false;
            }
        } else {
            Destroy (gameObject);
        }

        ChangeSurface ();
    }

    private void ChangeSurface () {
        transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (100, 100, 1), Time.deltaTime);
        GetComponent<SpriteRenderer> ().color = Color.Lerp (GetComponent<SpriteRenderer> ().color, Color.clear, Time.deltaTime);
    }

    private void OnDestroy () {
        for (int i = 0; i < SmallGame1Controller.AllBricks.Count; i++) {
            SmallGame1Controller.AllBricks[i].GetComponent<TheBrick> ().ifTranslate = true;
        }
    }
}
