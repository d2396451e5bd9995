// Stand-in for the Unity engine: scene loading (the host builds each scene's root objects).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Both loads happen at the end of a frame; an async one waits there until allowSceneActivation is true.
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.sceneLoads.Add(new Engine.PendingLoad { name = sceneName, op = op });
            return op;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
