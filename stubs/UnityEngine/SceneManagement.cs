// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are blank. Loading one (next frame, honouring
// allowSceneActivation) destroys every root object not kept by DontDestroyOnLoad (Single mode) and renames the active scene.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        private readonly string mName;
        private readonly int mBuildIndex;

        internal Scene(string name, int buildIndex)
        {
            mName = name;
            mBuildIndex = buildIndex;
        }

        public string name { get { return mName ?? string.Empty; } }

    }

    public static class SceneManager
    {
        private static Scene sActive = new Scene(string.Empty, 0);

        public static Scene GetActiveScene() { return sActive; }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadSceneAsync(sceneBuildIndex, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return Queue(new Scene("Scene" + sceneBuildIndex, sceneBuildIndex), mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return Queue(new Scene(sceneName, -1), mode);
        }

        private static AsyncOperation Queue(Scene scene, LoadSceneMode mode)
        {
            SceneLoad op = new SceneLoad(scene, mode);
            EngineHost.AddAsyncOperation(op);
            return op;
        }

        internal static void ResetState() { sActive = new Scene(string.Empty, 0); }

        private sealed class SceneLoad : AsyncOperation
        {
            private readonly Scene mScene;
            private readonly LoadSceneMode mMode;

            public SceneLoad(Scene scene, LoadSceneMode mode)
            {
                mScene = scene;
                mMode = mode;
            }

            internal override void Tick()
            {
                if (!allowSceneActivation)
                {
                    mProgress = 0.9f;
                    return;
                }
                if (mMode == LoadSceneMode.Single)
                {
                    foreach (GameObject root in EngineHost.RootObjects())
                    {
                        if (!root.mDontDestroyOnLoad) EngineHost.DestroyNow(root);
                    }
                    sActive = mScene;
                }
                Complete();
            }
        }
    }
}
