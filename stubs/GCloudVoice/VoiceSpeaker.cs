// Stand-in for the device speaker the GCloud voice engine plays on: it keeps what it played last, so a test can hear it.
namespace gcloud_voice
{
    public static class VoiceSpeaker
    {
        private static byte[] mLastPlayed;

        public static byte[] LastPlayed
        {
            get { return mLastPlayed; }
        }

        internal static void Play(byte[] samples)
        {
            mLastPlayed = samples;
        }
    }
}
