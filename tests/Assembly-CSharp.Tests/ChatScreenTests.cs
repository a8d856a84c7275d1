using FrameBase;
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
            return ((TipsView)TipsProxy.Instance.mView)._text.text;
        }

        private static GcChatMessageReceive Message(PsChatRoomType type, string roomId, PsRoleInfo sender, string content)
        {
            return new GcChatMessageReceive { type = type, roomId = roomId, senderInfo = sender, content = content, voiceId = string.Empty };
        }

        private static string Line(Transform list, int index, string label)
        {
            Transform line = list.GetChild(index);
            return line.name + " " + line.Find(label).GetComponent<UILabel>().text;
        }

        // The chats kept from earlier logins are forgotten, and the menu's world chat button opens the chat.
        private static ChatView OpenChat(out MenuView menu)
        {
            TestGame.Reset();
            GlobalMessageHandler.mData.Clear();
            GlobalMessageHandler.SiLiaoDic.Clear();
            GlobalMessageHandler.roomList.Clear();
            GlobalMessageHandler.Teamchats.Clear();
            GlobalMessageHandler.SLChatNotices.Clear();
            menu = TestGame.EnterMenu();
            TestGame.Click(menu._WordChat);
            return (ChatView)TestGame.Opened<ChatProxy>(UI_SkinID.UI_Chat).mView;
        }

        // A world message is sent and the field cleared; empty or overlong text is refused, and so is a second message
        // within ten seconds. A message received shows in the chat and in the menu's preview; its sender's head opens
        // his card.
        [Fact]
        public void WorldChatMessageIsSentAndOneReceivedShowsUp()
        {
            MenuView menu;
            ChatView chat = OpenChat(out menu);
            Assert.True(chat.WordBG.activeSelf);

            TestGame.Click(chat.SendBtn);
            Assert.Equal(TextData.TipsNoLab, Tip());
            chat.SendInput.value = new string('a', 31);
            TestGame.Click(chat.SendBtn);
            Assert.Equal(TextData.TipsCanLab, Tip());
            chat.SendInput.value = "hello all";
            TipsProxy.Instance.SetData(string.Empty);
            TestGame.Click(chat.SendBtn);
            Assert.Equal(string.Empty, Tip());
            Assert.Equal(string.Empty, chat.SendInput.value);
            chat.SendInput.value = "again";
            TestGame.Click(chat.SendBtn);
            Assert.Equal(TextData.TipsBusy, Tip());
            EngineHost.Frames(21, 0.5f);
            TipsProxy.Instance.SetData(string.Empty);
            chat.SendInput.value = "again";
            TestGame.Click(chat.SendBtn);
            Assert.Equal(string.Empty, Tip());

            TestGame.Reply((int)MsgIdDefine.ChatMessageReceivep, Message(PsChatRoomType.CHAT_WORLD, "world", TestGame.Role("p1", "Ann"), "hi there"));
            Assert.Equal(1, chat.WordTable.transform.childCount);
            Assert.Equal("ChatWordLeftPre(Clone) hi there", Line(chat.WordTable.transform, 0, "ContentLab"));
            Assert.Equal("ChatPre(Clone) hi there", Line(menu.ChatTable.transform, 0, "ContentLab"));
            TestGame.Reply((int)MsgIdDefine.ChatMessageReceivep, Message(PsChatRoomType.CHAT_WORLD, "world", TestGame.Role("r1", "Me"), "hello all"));
            Assert.Equal("ChatWordRightPre(Clone) hello all", Line(chat.WordTable.transform, 1, "ContentLab"));

            TestGame.Click(chat.WordTable.transform.GetChild(0).Find("HeadBtn").gameObject);
            TestGame.Reply(1575, new GcFriendSearch { errorCode = 1, info = TestGame.Role("p1", "Ann") });
            EveryInfoPanelView card = (EveryInfoPanelView)EveryInfoPanelProxy.Instance.mView;
            Assert.True(card.IsOpen());
            Assert.Equal("Ann", card._name.text);
        }

        // A private chat opened from a player's card lists him and sends to him (the line shows at once on the right);
        // his answer shows on the left; a message from someone else adds him to the list with a red mark.
        [Fact]
        public void PrivateChatMessageIsSentAndOneReceivedShowsUp()
        {
            MenuView menu;
            ChatView chat = OpenChat(out menu);
            EveryInfoPanelProxy.Instance.SetData("p1");
            TestGame.Reply(1575, new GcFriendSearch { errorCode = 1, info = TestGame.Role("p1", "Ann") });
            TestGame.Click(((EveryInfoPanelView)EveryInfoPanelProxy.Instance.mView)._chatBtn);
            Transform talk = chat.SiLiaoBG.transform;
            Assert.True(chat.SiLiaoBG.activeSelf);
            Transform people = talk.Find("_gridList");
            Assert.Equal(1, people.childCount);
            Assert.Equal("Ann", people.GetChild(0).Find("_name").GetComponent<UILabel>().text);

            talk.Find("_input").GetComponent<UIInput>().value = "psst";
            TestGame.Click(talk.Find("_sendBtn").gameObject);
            TestGame.Reply((int)MsgIdDefine.ChatMessageReceivep, Message(PsChatRoomType.CHAT_PERSONAL, "p1", TestGame.Role("p1", "Ann"), "yes?"));
            Transform lines = talk.Find("_gridContent");
            Assert.Equal("SiLiaoChatPreRight(Clone) psst", Line(lines, 0, "_content"));
            Assert.Equal("SiLiaoChatPreLift(Clone) yes?", Line(lines, 1, "_content"));

            TestGame.Reply((int)MsgIdDefine.ChatMessageReceivep, Message(PsChatRoomType.CHAT_PERSONAL, "p2", TestGame.Role("p2", "Ben"), "hey"));
            Assert.Equal(2, lines.childCount);
            Assert.Equal(2, people.childCount);
            Assert.Equal("Ben", people.GetChild(1).Find("_name").GetComponent<UILabel>().text);
            Assert.True(people.GetChild(1).Find("_red").gameObject.activeSelf);
            Assert.True(menu.ChatNotice.activeSelf);
        }

        // Without a team nothing is sent; in a team a message is sent and shows on the right, and one from a
        // teammate shows on the left.
        [Fact]
        public void TeamChatMessageIsSentAndOneReceivedShowsUp()
        {
            MenuView menu;
            ChatView chat = OpenChat(out menu);
            TestGame.Click(chat.TeamBtn.gameObject);
            Assert.True(chat.TeamBG.activeSelf);
            Transform team = chat.TeamBG.transform;
            UIInput input = team.Find("_chatinput").GetComponent<UIInput>();
            Transform lines = team.Find("_table");

            GlobalMessageHandler.TeamRoleIDs = string.Empty;
            input.value = "anyone?";
            TestGame.Click(team.Find("_SendBtn").gameObject);
            Assert.Equal(TextData.TipsNOSendPersonLab, Tip());
            Assert.Equal(0, lines.childCount);

            GlobalMessageHandler.TeamRoleIDs = "r1,p1";
            input.value = "go go";
            TestGame.Click(team.Find("_SendBtn").gameObject);
            Assert.Equal("ChatWordRightPre(Clone) go go", Line(lines, 0, "ContentLab"));
            TestGame.Reply((int)MsgIdDefine.ChatMessageReceivep, Message(PsChatRoomType.CHAT_TEAM, "r1,p1", TestGame.Role("p1", "Ann"), "ok"));
            Assert.Equal("ChatWordLeftPre(Clone) ok", Line(lines, 1, "ContentLab"));
            Assert.Equal(2, GlobalMessageHandler.Teamchats.Count);
        }
    }
}
