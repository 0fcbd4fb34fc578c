// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): scenes are builders that the
// host registers by name, in build index order; both loads take effect on the next frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>For the host: the next build index gets this name and builder.</summary>
        public static void AddScene(string name, Action build) { Engine.AddScene(name, build); }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
        public static void LoadScene(int sceneBuildIndex) { Engine.Request(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.Request(Engine.sceneNames.IndexOf(sceneName)); }
    }
}
