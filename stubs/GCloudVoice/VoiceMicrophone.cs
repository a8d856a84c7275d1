// Stand-in for the device microphone the GCloud voice engine listens to: a test feeds it what the player says.
using System.Collections.Generic;

namespace gcloud_voice
{
    public static class VoiceMicrophone
    {
        private static readonly List<GCloudVoiceEngine> mListeners = new List<GCloudVoiceEngine>();

        // The player says these samples: every engine listening now picks them up.
        public static void Feed(byte[] samples)
        {
            foreach (GCloudVoiceEngine engine in mListeners.ToArray())
            {
                engine.Capture(samples);
            }
        }

        internal static void Listen(GCloudVoiceEngine engine)
        {
            if (!mListeners.Contains(engine))
            {
                mListeners.Add(engine);
            }
        }

        internal static void Release(GCloudVoiceEngine engine)
        {
            mListeners.Remove(engine);
        }
    }
}
