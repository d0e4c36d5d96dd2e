/*
 * Animates a pop-up panel open or closed by easing its scale toward one or zero each frame, with
 * ifSpread choosing the direction. While open it disables the main camera's CameraMotion, and
 * while closing it enables it again. A press outside any UI element clears ifSpread. Once shrunk,
 * the panel deactivates itself, but only when no SonBtn AudioSource is still playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowVerticalLayOut : MonoBehaviour {

    public bool ifSpread = false;

    public GameObject[] SonBtn;

    // Start is called before the first frame update
    void Start () {
        print (gameObject.name);
    }

    // Update is called once per frame
    void Update () {
        if (ifSpread) {
            Camera.main.GetComponent<CameraMotion> ().enabled = false;
            // Lerp with t = deltaTime * 8 covers about 8 * dt of the remaining gap each frame, so
            // the scale approaches 1 without ever landing on it exactly.
            transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (1, 1, 1), Time.deltaTime * 8);
        } else {
            transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (0, 0, 0), Time.deltaTime * 8);
            Camera.main.GetComponent<CameraMotion> ().enabled = true;
            // The lerp alone never reaches zero, so the scale snaps to zero below 0.05. The loop
            // breaks at the first playing button and only reaches the last index when none are
            // playing. With no buttons, the panel deactivates at once.
            if (transform.localScale.x <= 0.05f) {
                transform.localScale = new Vector3 (0, 0, 0);
                int audioLength = SonBtn.Length;
                if (audioLength > 0) {
                    for (int i = 0; i < audioLength; i++) {
                        if (SonBtn[i].GetComponent<AudioSource> ().isPlaying) {
                            break;
                        } else {
                            if (i == audioLength - 1) {
                                gameObject.SetActive (false);
                            }
                        }
                    }
                } else {
                    gameObject.SetActive (false);
                }
            }
        }
        IfPointerOnVerticalLayout ();
    }

    public void SetCLose () {
        ifSpread = false;
    }

    //判断是否点击到了按钮
    private void IfPointerOnVerticalLayout () {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (Input.touchCount > 0) {
                if (Input.GetTouch (0).phase == TouchPhase.Began) {
                    if (!EventSystem.current.IsPointerOverGameObject (Input.GetTouch (0).fingerId)) {
                        ifSpread = false;
                    }
                }
            }
        } else {
            if (Input.GetMouseButton (0)) {
                if (!EventSystem.current.IsPointerOverGameObject ()) {
                    ifSpread = false;
                }
            }
        }
    }
}
