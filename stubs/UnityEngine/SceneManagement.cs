// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are blank. Loading one (next frame, honouring
// allowSceneActivation) destroys every root object not kept by DontDestroyOnLoad, then raises sceneLoaded, where a host
// or a test puts the objects the engine scene held.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            SceneLoad op = new SceneLoad();
            op.mScene.name = sceneName;
            EngineHost.AddAsyncOperation(op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // The mode is ignored, so every load acts as Single, unlike Unity, where an Additive
            // load keeps the open scenes.
            return LoadSceneAsync(sceneName);
        }

        private sealed class SceneLoad : AsyncOperation
        {
            internal Scene mScene;

            internal override void Tick()
            {
                if (!allowSceneActivation)
                {
                    mProgress = 0.9f;
                    return;
                }
                foreach (GameObject root in EngineHost.RootObjects())
                {
                    if (!root.mDontDestroyOnLoad) EngineHost.DestroyNow(root);
                }
                Complete();
                if (sceneLoaded != null) sceneLoaded(mScene, LoadSceneMode.Single);
            }
        }
    }
}
