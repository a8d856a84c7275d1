namespace FrameBase
{
    // Base of the plain (non-behaviour) managers: one lazily made instance per type.
    public class Singleton<T> where T : class, new()
    {
        private static T mInstance;

        protected Singleton()
        {
        }

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                }
                return mInstance;
            }
        }

        public static T instance
        {
            get { return Instance; }
        }
    }
}
