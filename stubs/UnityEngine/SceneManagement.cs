// Stand-in for UnityEngine.SceneManagement: scenes are built from the scene table the start hands to ConsolePlayer.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // As in Unity, the scene is loaded at the start of the next frame.
        public static void LoadScene(string sceneName)
        {
            ConsolePlayer.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            // Only name is filled here; Unity's Scene also carries buildIndex, path and isLoaded.
            return new Scene { name = ConsolePlayer.sceneName };
        }
    }
}
