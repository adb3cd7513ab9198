// Stand-in for the Unity engine, not the engine's code: scenes are not written, so loading one only
// records its build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int active;

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }
    }
}
