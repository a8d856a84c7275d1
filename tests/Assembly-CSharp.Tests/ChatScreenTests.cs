using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The chat screen: world, private and team chat.
    public class ChatScreenTests
    {
        private static string Tip()
        {
            // This is the text of the toast now shown (or last shown).
            return ((TipsView)TipsProxy.Instance.mView)._text.text;
        }

        private static CgChatSendMessage Message(PsChatRoomType type, string roomId, string content)
        {
            // An empty voiceId makes this a text-only message.
            return new CgChatSendMessage { type = type, roomId = roomId, content = content, voiceId = string.Empty };
        }

        private static string Line(Transform list, int index, string label)
        {
            Transform line = list.GetChild(index);
            // The clone's name tells the side (Left or Right prefab), so one string checks both
            // side and content.
            return line.name + " " + line.Find(label).GetComponent<UILabel>().text;
        }

        // The chats kept from earlier logins are forgotten, and the menu's world chat button opens the chat.
        private static ChatView OpenChat(StandInServer server, string userId, out MenuView menu)
        {
            // These handler collections are static and outlive a test, so they are emptied before
            // the menu loads earlier chats.
            GlobalMessageHandler.mData.Clear();
            GlobalMessageHandler.SiLiaoDic.Clear();
            GlobalMessageHandler.roomList.Clear();
            GlobalMessageHandler.Teamchats.Clear();
            GlobalMessageHandler.SLChatNotices.Clear();
            menu = TestGame.EnterMenu(server, userId);
            TestGame.Click(menu._WordChat);
            return (ChatView)TestGame.Opened<ChatProxy>(UI_SkinID.UI_Chat).mView;
        }

        // Empty or overlong text is refused; a world message is sent, the field cleared, and it shows once the server
        // hands it back, to the other players too; a second message within ten seconds is refused. Another player's
        // message shows in the chat and in the menu's preview.
        [Fact]
        public void WorldChatMessageIsSentAndOneReceivedShowsUp()
        {
            TestGame.Reset();
            GlobalMessageHandler.mData.Clear();
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer ann = new TestGame.OtherPlayer(server, "ann"))
            {
                MenuView menu = TestGame.EnterMenu(server, "lea");
                TestGame.Click(menu._WordChat);
                ChatView chat = (ChatView)TestGame.Opened<ChatProxy>(UI_SkinID.UI_Chat).mView;
                Transform lines = chat.WordTable.transform;
                Assert.True(chat.WordBG.activeSelf);

                TestGame.Click(chat.SendBtn);
                Assert.Equal(TextData.TipsNoLab, Tip());
                // 31 characters is over the limit and is refused with TipsCanLab.
                chat.SendInput.value = new string('a', 31);
                TestGame.Click(chat.SendBtn);
                Assert.Equal(TextData.TipsCanLab, Tip());
                chat.SendInput.value = "hello all";
                TestGame.Click(chat.SendBtn);
                // The field empties at once, but the line appears only once the server hands the
                // message back.
                Assert.Equal(string.Empty, chat.SendInput.value);
                Assert.True(TestGame.RunUntil(() => lines.childCount == 1));
                Assert.Equal("ChatWordRightPre(Clone) hello all", Line(lines, 0, "ContentLab"));
                CgChatSendMessage sent = (CgChatSendMessage)server.Received.Single(m => m.Id == (int)CommandDefine.CGChatSendMessage).Message;
                Assert.Equal(PsChatRoomType.CHAT_WORLD, sent.type);
                Assert.Equal("hello all", sent.content);
                Assert.Equal("hello all", ann.Read<GcChatMessageReceive>((int)MsgIdDefine.ChatMessageReceivep).content);

                chat.SendInput.value = "again";
                TestGame.Click(chat.SendBtn);
                Assert.Equal(TextData.TipsBusy, Tip());
                // 21 frames of 0.5 s make 10.5 s, just past the ten-second wait.
                EngineHost.Frames(21, 0.5f);
                chat.SendInput.value = "again";
                TestGame.Click(chat.SendBtn);
                Assert.True(TestGame.RunUntil(() => lines.childCount == 2));

                ann.Send((int)CommandDefine.CGChatSendMessage, Message(PsChatRoomType.CHAT_WORLD, string.Empty, "hi there"));
                Assert.True(TestGame.RunUntil(() => lines.childCount == 3));
                Assert.Equal("ChatWordLeftPre(Clone) hi there", Line(lines, 2, "ContentLab"));
                // The menu's preview lists the same messages, so the third one there is ann's.
                Assert.Equal("ChatPre(Clone) hi there", Line(menu.ChatTable.transform, 2, "ContentLab"));
            }
        }

        // The world chat keeps fifty messages: with the player's own the oldest, the next one drops it, and every
        // other player's message shows on the left.
        [Fact]
        public void WorldChatFullDropsTheOldestAndKeepsSides()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer ann = new TestGame.OtherPlayer(server, "ann"))
            {
                MenuView menu;
                ChatView chat = OpenChat(server, "ora", out menu);
                Transform lines = chat.WordTable.transform;
                chat.SendInput.value = "mine";
                TestGame.Click(chat.SendBtn);
                Assert.True(TestGame.RunUntil(() => lines.childCount == 1));
                // With "mine" already shown, these 50 make 51 messages; the fiftieth drops "mine".
                for (int i = 1; i <= 50; i++)
                {
                    ann.Send((int)CommandDefine.CGChatSendMessage, Message(PsChatRoomType.CHAT_WORLD, string.Empty, "a" + i));
                }
                // The wait is on the stored last message, because the line count already reaches
                // 50 after ann's 49th.
                Assert.True(TestGame.RunUntil(() => GlobalMessageHandler.mData.Last().content == "a50"));
                Assert.Equal(50, lines.childCount);
                Assert.Equal("ChatWordLeftPre(Clone) a1", Line(lines, 0, "ContentLab"));
                Assert.Equal("ChatWordLeftPre(Clone) a50", Line(lines, 49, "ContentLab"));
            }
        }

        // A private chat opened from a player's card (the search finds him by his role id) lists him and sends to him
        // alone (the line shows at once on the right, and reaches him in the room named after the sender); his answer
        // shows on the left; a message from someone else adds him to the list with a red mark, and his row opens his talk.
        [Fact]
        public void PrivateChatMessageIsSentAndOneReceivedShowsUp()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer ann = new TestGame.OtherPlayer(server, "ann"))
            using (TestGame.OtherPlayer ben = new TestGame.OtherPlayer(server, "ben"))
            {
                MenuView menu;
                ChatView chat = OpenChat(server, "mia", out menu);
                string me = Singleton<PlayerInfoManager>.Instance.RoleId;
                EveryInfoPanelView card = (EveryInfoPanelView)EveryInfoPanelProxy.Instance.mView;
                // The card loads by role id; the wait is for the search answer to fill the name.
                EveryInfoPanelProxy.Instance.SetData(ann.RoleId);
                Assert.True(TestGame.RunUntil(() => card._name.text == "ann"));
                TestGame.Click(card._chatBtn);
                Transform talk = chat.SiLiaoBG.transform;
                Assert.True(chat.SiLiaoBG.activeSelf);
                Transform people = talk.Find("_gridList");
                Assert.Equal(1, people.childCount);
                Assert.Equal("ann", people.GetChild(0).Find("_name").GetComponent<UILabel>().text);

                talk.Find("_input").GetComponent<UIInput>().value = "psst";
                TestGame.Click(talk.Find("_sendBtn").gameObject);
                GcChatMessageReceive got = ann.Read<GcChatMessageReceive>((int)MsgIdDefine.ChatMessageReceivep);
                Assert.Equal("psst", got.content);
                // The message reaches ann in a room whose id is the sender's role id.
                Assert.Equal(me, got.roomId);
                // The answer names the receiver's role id as its room.
                ann.Send((int)CommandDefine.CGChatSendMessage, Message(PsChatRoomType.CHAT_PERSONAL, me, "yes?"));
                Transform lines = talk.Find("_gridContent");
                Assert.True(TestGame.RunUntil(() => lines.childCount == 2));
                Assert.Equal("SiLiaoChatPreRight(Clone) psst", Line(lines, 0, "_content"));
                Assert.Equal("SiLiaoChatPreLift(Clone) yes?", Line(lines, 1, "_content"));

                ben.Send((int)CommandDefine.CGChatSendMessage, Message(PsChatRoomType.CHAT_PERSONAL, me, "hey"));
                Assert.True(TestGame.RunUntil(() => people.childCount == 2));
                // Ben's message goes to his own talk, so ann's talk keeps its two lines.
                Assert.Equal(2, lines.childCount);
                Assert.Equal("ben", people.GetChild(1).Find("_name").GetComponent<UILabel>().text);
                Assert.True(people.GetChild(1).Find("_red").gameObject.activeSelf);
                Assert.True(menu.ChatNotice.activeSelf);
                TestGame.Click(people.GetChild(1).Find("_btnpre").gameObject);
                // Clicking ben's row swaps the talk to his single line.
                Assert.True(TestGame.RunUntil(() => lines.childCount == 1));
                Assert.Equal("SiLiaoChatPreLift(Clone) hey", Line(lines, 0, "_content"));
            }
        }

        // Without a team nothing is sent; in a team a message is sent to the teammate and shows on the right, and one
        // from the teammate shows on the left.
        [Fact]
        public void TeamChatMessageIsSentAndOneReceivedShowsUp()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer ann = new TestGame.OtherPlayer(server, "ann"))
            {
                MenuView menu;
                ChatView chat = OpenChat(server, "ned", out menu);
                TestGame.Click(chat.TeamBtn.gameObject);
                Assert.True(chat.TeamBG.activeSelf);
                Transform team = chat.TeamBG.transform;
                UIInput input = team.Find("_chatinput").GetComponent<UIInput>();
                Transform lines = team.Find("_table");

                // An empty TeamRoleIDs means no team.
                GlobalMessageHandler.TeamRoleIDs = string.Empty;
                input.value = "anyone?";
                TestGame.Click(team.Find("_SendBtn").gameObject);
                Assert.Equal(TextData.TipsNOSendPersonLab, Tip());
                Assert.Equal(0, lines.childCount);

                // The team id is the members' role ids joined by commas, the player's own
                // included.
                GlobalMessageHandler.TeamRoleIDs = Singleton<PlayerInfoManager>.Instance.RoleId + "," + ann.RoleId;
                input.value = "go go";
                TestGame.Click(team.Find("_SendBtn").gameObject);
                // No wait is needed: the own team message shows as soon as it is sent.
                Assert.Equal("ChatWordRightPre(Clone) go go", Line(lines, 0, "ContentLab"));
                Assert.Equal("go go", ann.Read<GcChatMessageReceive>((int)MsgIdDefine.ChatMessageReceivep).content);
                // The teammate addresses the same comma-joined id as the room.
                ann.Send((int)CommandDefine.CGChatSendMessage, Message(PsChatRoomType.CHAT_TEAM, GlobalMessageHandler.TeamRoleIDs, "ok"));
                Assert.True(TestGame.RunUntil(() => lines.childCount == 2));
                Assert.Equal("ChatWordLeftPre(Clone) ok", Line(lines, 1, "ContentLab"));
                Assert.Equal(2, GlobalMessageHandler.Teamchats.Count);
            }
        }
    }
}
