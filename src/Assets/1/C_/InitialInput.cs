using UnityEngine;
using UnityEngine.UI;

public class InitialInput : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Cleared on Start so text left in the scene is never shown.
        GetComponent<InputField>().text = "";

	}
	

}
