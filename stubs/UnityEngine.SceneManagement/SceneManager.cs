// Stand-in for Unity's scene manager: LoadScene takes effect after the current frame (see Engine.cs),
// where the host builds the named scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
        public static void LoadScene(string sceneName) { Engine.PendingScene = sceneName; }
    }
}
