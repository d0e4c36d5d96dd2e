// Stand-in for Unity's scene manager: LoadScene takes effect after the current frame (see Engine.cs),
// where the host builds the named scene. A scene that is not in the build (Engine.ScenesInBuild) is not loaded.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
        public static void LoadScene(string sceneName)
        {
            if (Array.IndexOf(Engine.ScenesInBuild, sceneName) >= 0) Engine.PendingScene = sceneName;
            else Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }
    }
}
