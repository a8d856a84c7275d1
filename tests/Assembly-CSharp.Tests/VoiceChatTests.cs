using FrameBase;
using gcloud_voice;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class VoiceChatTests
    {
        // A voice message, recorded while the chat's voice button is held (the calls ChatProxy makes), goes to the voice
        // server and gets the id the chat sends with it; clicking the message's row (ChatPreProxy) plays it back.
        [Fact]
        public void RecordedVoiceMessageGetsAnIdThatPlaysItBack()
        {
            TestGame.Boot();
            GCVoiceManager voice = SingletonExtendMono<GCVoiceManager>.Instance;
            voice.Init("voice-role-1");
            voice.JoinWorldRoom();
            byte[] said = { 3, 1, 4, 1, 5, 9 };

            voice.StartRecording();
            VoiceMicrophone.Feed(said);
            string voiceId = null;
            voice.StopRecording(id => voiceId = id, GCVoiceSendType.WorldChat, true);
            VoiceMicrophone.Feed(new byte[] { 2, 7 });
            EngineHost.Frame();
            Assert.False(string.IsNullOrEmpty(voiceId));

            voice.PlayVoice(voiceId);
            EngineHost.Frame();
            Assert.Equal(said, VoiceSpeaker.LastPlayed);
            Assert.Empty(TestGame.Errors);
        }
    }
}
