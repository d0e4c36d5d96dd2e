/*
 * Strips slashes from the input field every frame, so typed text cannot add extra fields to the
 * slash-separated records.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldAssert : MonoBehaviour
{
    void Update()
    {
        if (GetComponent<InputField>().text.Contains("/"))
        {
            GetComponent<InputField>().text = GetComponent<InputField>().text.Replace("/", "");
        }
    }
}
