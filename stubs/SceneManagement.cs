// Stand-in for Unity's SceneManagement and Events (not Unity itself): the host builds each scene when it loads.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static Scene activeScene;

        /// <summary>The host builds the scene's objects here.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>Every object not kept by DontDestroyOnLoad leaves; then the scene of that build index loads.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in Engine.objects)
                gameObject.left = !gameObject.kept;
            Engine.objects.RemoveAll(gameObject => gameObject.left);
            activeScene = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}
