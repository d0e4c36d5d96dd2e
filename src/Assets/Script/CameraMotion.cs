/*
 * Pans the camera by touch drag or mouse drag, and pulls it back inside a fixed x/z box each
 * frame.
 */
using UnityEngine;



public class CameraMotion : MonoBehaviour
{
    public float speed = 1;
    public float MouseSpeed = 1;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {



        // Clamping runs before this frame's movement, so a drag can leave the camera outside the
        // box until the next Update corrects it.
        if (transform.position.x > 160 || transform.position.x < -115 || transform.position.z >190 || transform.position.z <-100)
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -115, 160), transform.position.y, Mathf.Clamp(transform.position.z, -100, 190));
        if(Input.touchCount>0)
        {
            //触摸平移
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition * 5;
                // Translate uses local axes, and a vertical drag moves along both local y and z.
                // The deltas are negated so the view follows the finger.
                transform.Translate(-touchDeltaPosition.x * speed, -touchDeltaPosition.y * speed, -touchDeltaPosition.y * speed);

            }
        }
        else if (Input.GetMouseButton(0))
        {
            // Mouse drag is used only when no touch is present; it maps the axes the same way,
            // scaled by MouseSpeed.
            transform.Translate(new Vector3(-Input.GetAxis("Mouse X") * MouseSpeed, -Input.GetAxis("Mouse Y") * MouseSpeed, -Input.GetAxis("Mouse Y") * MouseSpeed));
        }
     
        	
    }


}
