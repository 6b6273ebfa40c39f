// Stand-in for the Unity engine's scene loading: a scene asked for is loaded at the end of the step,
// every scene object destroyed, and sceneLoaded raised for the host to set the new scene up.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static string pending;
        static string active = "";

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void Load()
        {
            active = pending;
            pending = null;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
