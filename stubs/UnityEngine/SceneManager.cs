// Stand-in for Unity's SceneManager: loading a scene destroys what DontDestroyOnLoad did not keep; no scene is written.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.live.Where(g => !g.keptOnLoad).ToList().ForEach(Object.Destroy);
            active.buildIndex = sceneBuildIndex;
        }
    }
}
