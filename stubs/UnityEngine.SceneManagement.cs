// Stand-in for Unity's scene management (namespace UnityEngine.SceneManagement), not Unity itself:
// the build list and a scene load that takes effect at the end of the frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static string[] buildList = new string[0];
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        static Scene active;
        static int? pending;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Length)
                Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build list");
            else
                pending = sceneBuildIndex;
        }

        internal static void EndOfFrame()
        {
            if (pending == null) return;
            active = new Scene { buildIndex = pending.Value, name = buildList[pending.Value] };
            pending = null;
            Engine.objects.Clear();
            Engine.invokes.Clear();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
