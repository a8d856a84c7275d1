// Stand-in for the Unity engine (UnityEngine): audio objects holding their settings; nothing is heard.
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Linear = 1
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }

        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] private bool mPlaying;
        [SerializeField] private float mStartTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float spatialBlend { get; set; }
        public float spread { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        // A clip played without loop has stopped once its length has passed (real time, as sound keeps it).
        public bool isPlaying { get { return mPlaying && clip != null && (loop || Time.unscaledTime <= mStartTime + clip.length); } }

        public void Play() { mPlaying = true; mStartTime = Time.unscaledTime; }
        public void Stop() { mPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
    }
}
