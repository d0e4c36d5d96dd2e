/*
 * Forces landscape orientation when the scene wakes. Start records the active scene's name under
 * LastGameScene, which Prepare loads on the next launch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenePoint : MonoBehaviour
{
	public bool IfHaveTwoPoint;
	public Vector2Int CurrentPoint1;
	public Vector2Int CurrentPoint2;
	void Awake()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	private void Start()
	{
		string scene = SceneManager.GetActiveScene().name;
		PlayerPrefs.SetString("LastGameScene", scene);
    }
}
