// Stand-in for the Unity engine (UnityEngine): Time, the frame clock advanced by EngineHost.Frame (simulated time).
namespace UnityEngine
{
    public static class Time
    {
        private static float sTimeScale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Unlike Unity, where this is wall-clock time since startup, here it is the simulated
        /// unscaled time summed from the frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return sTimeScale; }
            set { sTimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * sTimeScale;
            time += deltaTime;
        }

        internal static void ResetClock()
        {
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            time = 0f;
            unscaledTime = 0f;
            frameCount = 0;
            sTimeScale = 1f;
        }
    }
}
