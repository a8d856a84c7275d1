using System.Linq;
using FrameBase;
using GameServer;
using gcloud_voice;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class VoiceChatTests
    {
        // In the world chat the player holds the voice button and speaks: on release the recording goes to the voice
        // server, the chat sends the message with the id it got, the room server passes the message back, and a click on
        // its row plays the recording.
        [Fact]
        public void RecordedVoiceMessageIsSentAndPlaysBackFromTheChat()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "vera");
                TestGame.Click(menu._WordChat);
                ChatView chat = (ChatView)TestGame.Opened<ChatProxy>(UI_SkinID.UI_Chat).mView;
                byte[] said = { 3, 1, 4, 1, 5, 9 };

                // Pressing starts recording; only bytes fed between press and release belong to
                // the message.
                UIEventListener.Get(chat.WorldVoice).onPress(chat.WorldVoice, true);
                VoiceMicrophone.Feed(said);
                UIEventListener.Get(chat.WorldVoice).onPress(chat.WorldVoice, false);
                // Fed after release, so these bytes must not appear in what is played back.
                VoiceMicrophone.Feed(new byte[] { 2, 7 });

                // A row appears only once the room server passes the message back.
                Assert.True(TestGame.RunUntil(() => chat.WordTable.transform.childCount == 1));
                // Last picks the most recent send, which is the voice message.
                CgChatSendMessage sent = (CgChatSendMessage)server.Received.Last(m => m.Id == (int)CommandDefine.CGChatSendMessage).Message;
                Assert.False(string.IsNullOrEmpty(sent.voiceId));
                Assert.Equal(PsChatRoomType.CHAT_WORLD, sent.type);
                UISprite voice = (UISprite)chat.WordTable.transform.GetChild(0).GetComponent<ScriptViewSkin>().GetSingleProperty("Voice");
                Assert.True(voice.gameObject.activeInHierarchy);
                TestGame.Click(voice.gameObject);
                // One frame lets the click start playback before checking what the speaker played.
                EngineHost.Frame();
                Assert.Equal(said, VoiceSpeaker.LastPlayed);
                Assert.Empty(TestGame.Errors);
            }
        }
    }
}
