// Stand-in for the GCloud voice engine: one player's client of the voice server, over the device microphone and speaker.
// Calls that wait on the server (upload, play) answer on the next Poll.
using System;
using System.Collections.Generic;

namespace gcloud_voice
{
    public class GCloudVoiceEngine
    {
        // Result codes, as the game's GCloudVoiceErr names them.
        private const int Succ = 0;
        private const int DownloadErr = 0x3007;

        private readonly string mOpenId;
        private string mRoomName;
        private bool mMicOpen;
        private bool mSpeakerOpen;
        // What the microphone picked up since StartRecording; null when not recording.
        private List<byte> mRecording;
        private readonly Queue<Action> mPending = new Queue<Action>();

        public GCloudVoiceEngine(string openId)
        {
            mOpenId = openId;
        }

        internal string OpenId
        {
            get { return mOpenId; }
        }

        // Real-time room: members hear each other while their mic and speaker are open.
        public void JoinRoom(string roomName)
        {
            VoiceServer.Join(roomName, this);
            mRoomName = roomName;
        }

        // Leaves the room if it is the one this engine is in; mic and speaker close with it.
        public void QuitRoom(string roomName)
        {
            if (mRoomName == null || mRoomName != roomName)
            {
                return;
            }
            VoiceServer.Quit(roomName, this);
            mRoomName = null;
            mMicOpen = false;
            mSpeakerOpen = false;
            UpdateListening();
        }

        public void OpenMic()
        {
            mMicOpen = true;
            UpdateListening();
        }

        public void CloseMic()
        {
            mMicOpen = false;
            UpdateListening();
        }

        public void OpenSpeaker()
        {
            mSpeakerOpen = true;
        }

        public void CloseSpeaker()
        {
            mSpeakerOpen = false;
        }

        public void StartRecording()
        {
            mRecording = new List<byte>();
            UpdateListening();
        }

        // Ends the recording and gives what was said.
        public byte[] StopRecording()
        {
            byte[] voice = mRecording.ToArray();
            mRecording = null;
            UpdateListening();
            return voice;
        }

        // Keeps a voice message on the server; onUploaded gets its id.
        public void Upload(byte[] voice, Action<string> onUploaded)
        {
            mPending.Enqueue(() => onUploaded(VoiceServer.Upload(voice)));
        }

        // Fetches the voice message kept under fileId and plays it; onPlayed gets the result code.
        public void PlayVoice(string fileId, Action<int> onPlayed)
        {
            mPending.Enqueue(() =>
            {
                byte[] voice = VoiceServer.Download(fileId);
                if (voice == null)
                {
                    onPlayed(DownloadErr);
                    return;
                }
                VoiceSpeaker.Play(voice);
                onPlayed(Succ);
            });
        }

        // Hands over the server's answers.
        public void Poll()
        {
            while (mPending.Count > 0)
            {
                mPending.Dequeue()();
            }
        }

        internal void Capture(byte[] samples)
        {
            if (mRecording != null)
            {
                mRecording.AddRange(samples);
            }
            if (mMicOpen && mRoomName != null)
            {
                VoiceServer.Send(mRoomName, this, samples);
            }
        }

        // Live voice of another member of the room.
        internal void Hear(byte[] samples)
        {
            if (mSpeakerOpen)
            {
                VoiceSpeaker.Play(samples);
            }
        }

        private void UpdateListening()
        {
            if (mRecording != null || mMicOpen)
            {
                VoiceMicrophone.Listen(this);
            }
            else
            {
                VoiceMicrophone.Release(this);
            }
        }
    }
}
