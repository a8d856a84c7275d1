// Stand-in for the GCloud voice server: keeps voice messages under ids and passes live voice between the members of a room.
using System.Collections.Generic;

namespace gcloud_voice
{
    public static class VoiceServer
    {
        private static readonly Dictionary<string, byte[]> mMessages = new Dictionary<string, byte[]>();
        // Room name -> members by open id.
        private static readonly Dictionary<string, Dictionary<string, GCloudVoiceEngine>> mRooms = new Dictionary<string, Dictionary<string, GCloudVoiceEngine>>();
        private static int mLastId;

        // Keeps a voice message and gives the id it is kept under.
        public static string Upload(byte[] voice)
        {
            mLastId++;
            string fileId = mLastId.ToString();
            mMessages[fileId] = voice;
            return fileId;
        }

        // The voice message kept under the id, or null when there is none.
        public static byte[] Download(string fileId)
        {
            byte[] voice;
            mMessages.TryGetValue(fileId, out voice);
            return voice;
        }

        internal static void Join(string roomName, GCloudVoiceEngine engine)
        {
            Dictionary<string, GCloudVoiceEngine> members;
            if (!mRooms.TryGetValue(roomName, out members))
            {
                members = new Dictionary<string, GCloudVoiceEngine>();
                mRooms[roomName] = members;
            }
            members[engine.OpenId] = engine;
        }

        internal static void Quit(string roomName, GCloudVoiceEngine engine)
        {
            Dictionary<string, GCloudVoiceEngine> members;
            if (mRooms.TryGetValue(roomName, out members) && members.Remove(engine.OpenId) && members.Count == 0)
            {
                mRooms.Remove(roomName);
            }
        }

        // Live voice from one member, heard by the others.
        internal static void Send(string roomName, GCloudVoiceEngine sender, byte[] samples)
        {
            Dictionary<string, GCloudVoiceEngine> members;
            if (!mRooms.TryGetValue(roomName, out members))
            {
                return;
            }
            foreach (GCloudVoiceEngine member in new List<GCloudVoiceEngine>(members.Values))
            {
                if (member.OpenId != sender.OpenId)
                {
                    member.Hear(samples);
                }
            }
        }
    }
}
