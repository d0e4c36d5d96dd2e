// Stand-in for Unity's device, player and renderer classes. There is no device here: Input, Screen, Camera
// projection and Application.platform give what the host sets through Engine; renderers keep their values and
// draw nothing; AudioSource.Play records the request in Engine.Played (there is no sound).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static bool held, pressed;
        internal static float axisX, axisY;
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// Only button 0 is ever reported in this stub, while Unity reports every mouse button.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
        /// <summary>
        /// An axis name other than these two gives 0 here, while Unity throws for an axis that is
        /// not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Mouse X" ? axisX : axisName == "Mouse Y" ? axisY : 0; }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        /// <summary>
        /// The size is fixed by orientation alone: 1080 by 1920 in Portrait, otherwise 1920 by
        /// 1080. Unity gives the real screen size.
        /// </summary>
        public static int width { get { return orientation == ScreenOrientation.Portrait ? 1080 : 1920; } }
        public static int height { get { return orientation == ScreenOrientation.Portrait ? 1920 : 1080; } }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// Always "1.0" here, while Unity returns the version set for the player.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; }
    }

    public static class Debug
    {
        /// <summary>
        /// The message is dropped here, while Unity writes it to the log.
        /// </summary>
        public static void Log(object message) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are gone when the process ends, while Unity saves them to
        /// disk.
        /// </summary>
        internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static int GetInt(string key) { return store.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static string GetString(string key) { return store.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { store[key] = value; }
        public static void SetString(string key, string value) { store[key] = value; }
        public static bool HasKey(string key) { return store.ContainsKey(key); }
        public static void DeleteKey(string key) { store.Remove(key); }
        public static void DeleteAll() { store.Clear(); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                var go = Engine.SceneObjects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null);
                return go?.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2 * orthographicSize / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Always false in this stub, even right after Play, while Unity reports true while a clip
        /// is playing.
        /// </summary>
        public bool isPlaying { get { return false; } }
        public void Play() { Engine.Played.Add(this); }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Velocity changes at once by force times 0.02, with no mass, while Unity applies the
        /// force on the next physics step and divides it by the mass.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force * 0.02f; }
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}
