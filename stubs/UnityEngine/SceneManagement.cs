// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are blank. Loading one (next frame, honouring
// allowSceneActivation) destroys every root object not kept by DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            SceneLoad op = new SceneLoad();
            EngineHost.AddAsyncOperation(op);
            return op;
        }

        private sealed class SceneLoad : AsyncOperation
        {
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
            }
        }
    }
}
