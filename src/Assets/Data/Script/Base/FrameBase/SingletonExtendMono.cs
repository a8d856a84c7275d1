using UnityEngine;

namespace FrameBase
{
    // Base of the behaviour managers. Awake registers the instance; when none is alive yet,
    // Instance finds one in the scene or makes one on its own object kept across scenes
    // (PoolManager, for one, is never added by the game's code).
    public class SingletonExtendMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T mInstance;

        public static T Instance
        {
            get
            {
                Object current = mInstance;
                if (current == null)
                {
                    mInstance = FindObjectOfType<T>();
                    current = mInstance;
                    if (current == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        mInstance = go.AddComponent<T>();
                    }
                }
                return mInstance;
            }
        }

        public static T instance
        {
            get { return Instance; }
        }

        protected virtual void Awake()
        {
            mInstance = this as T;
        }
    }
}
