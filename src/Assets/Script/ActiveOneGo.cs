/*
 * Turns on the assigned Go object when Open is called.
 */
using UnityEngine;

public class ActiveOneGo : MonoBehaviour
{
    public GameObject Go;
    public void Open()
    {
         
        Go.SetActive(true);
    }
}
