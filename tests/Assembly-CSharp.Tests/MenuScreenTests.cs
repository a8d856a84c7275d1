using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The main menu and the bulletin ticker above it.
    public class MenuScreenTests
    {
        // Each of the menu's buttons opens its screen; while one is opening the others do nothing, and leaving the
        // screen gives the menu back its buttons.
        [Fact]
        public void MenuButtonsOpenTheirScreens()
        {
            MenuView menu = TestGame.EnterMenu();
            UIManager ui = SingletonExtendMono<UIManager>.Instance;

            TestGame.Click(menu.RankBtn.gameObject);
            // Mail is clicked while the rank screen is still opening; that click must be dropped,
            // not queued.
            TestGame.Click(menu.MailBtn);
            RankPanelView rank = (RankPanelView)TestGame.Opened<RankPanelProxy>(UI_SkinID.UI_RankList).mView;
            Assert.Null(ui.GetUI(UI_SkinID.UI_Mail));
            Assert.Equal(UI_SkinID.UI_RankList, ui.GetCurUISkinID());
            TestGame.Click(rank._exitBtn);
            // Leaving the rank screen makes the menu current again, so its buttons work for the
            // rest of the test.
            Assert.Equal(UI_SkinID.UI_Menu, ui.GetCurUISkinID());

            TestGame.Click(menu.MailBtn);
            TestGame.Click(((MailView)TestGame.Opened<MailProxy>(UI_SkinID.UI_Mail).mView).ExitMailBtn);
            TestGame.Click(menu.FriendsBtn);
            TestGame.Click(((SocialView)TestGame.Opened<SocialProxy>(UI_SkinID.UI_SocialPanel).mView).ExitBtn);
            TestGame.Click(menu._WordChat);
            TestGame.Click(((ChatView)TestGame.Opened<ChatProxy>(UI_SkinID.UI_Chat).mView).ExitChatBtn);
            TestGame.Click(menu.SetGameBtn);
            TestGame.Click(((SetGameView)TestGame.Opened<SetGameProxy>(UI_SkinID.UI_SetGame).mView)._exit);
            // The profile stays open; none of the screens opened before it may still be showing.
            TestGame.Click(menu.PlayerInfoBtn.gameObject);
            PlayerInfoNewProxy profile = TestGame.Opened<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo);
            Assert.True(profile.mView.IsOpen());

            Assert.False(ui.CheckUIShow(UI_SkinID.UI_RankList));
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_Mail));
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_SocialPanel));
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_Chat));
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_SetGame));
        }

        // Closing the notice shows the open activity's pop-up (PopActive) over the menu, and its button leads to the
        // screen the Activity table names (here the warehouse).
        [Fact]
        public void ActivityPopUpLeadsToItsScreen()
        {
            MenuView menu = TestGame.EnterMenu();
            // The activity list arrives before the notice is closed; activity "1" is the one whose
            // table row names the warehouse.
            TestGame.Reply((int)MsgIdDefine.GcActivityList, new GcActivityList { activity = { new PsActivity { activityId = "1", endTime = 1700000000000 } } });
            TestGame.Click(menu._Pop0Exit);
            Assert.True(TestGame.RunUntil(() => menu._Pop.transform.Find("PopActive(Clone)") != null));
            TestGame.Click(menu._Pop.transform.Find("PopActive(Clone)/Btn").gameObject);
            // The pop-up panel closes before the named screen opens.
            Assert.False(menu._PopPanel.gameObject.activeSelf);
            TestGame.Opened<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox);
        }

        // A pushed system notice runs along the ticker with its names filled in; a draw of the player's own is not
        // announced to him; when the queue is empty the ticker closes.
        [Fact]
        public void BulletinTickerShowsAPushedNotice()
        {
            TestGame.EnterMenu();
            BulltinNoticeProxy ticker = TestGame.Opened<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice);
            Transform line = ticker.mView.gameObject.transform.Find("TipsOne");
            UILabel text = line.Find("_content").GetComponent<UILabel>();

            // The first name is the player's own, so this notice is dropped and the label stays
            // empty.
            TestGame.Reply((int)MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_SYSTEM, content = "keyNotice302", data = "[\"Me\",\"Rune\"]" });
            Assert.True(string.IsNullOrEmpty(text.text));

            TestGame.Reply((int)MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_SYSTEM, content = "keyNotice302", data = "[\"Ann\",\"Rune\"]" });
            Assert.True(line.gameObject.activeSelf);
            // keyNotice302 puts both names into coloured spans, in the order the data lists them.
            Assert.Equal("[57BAFFFF]Ann[-]抽到了[EDF015FF]Rune[-]", text.text);

            TestGame.Reply((int)MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_ACTIVITY, content = "keyNotice305", data = "[\"Double gold tonight\"]" });
            // The activity notice queues behind the running one and does not replace it.
            Assert.Equal("[57BAFFFF]Ann[-]抽到了[EDF015FF]Rune[-]", text.text);
            // 12 frames of 0.5 s give 6 s, enough for the first notice to finish and the queued
            // one to start.
            EngineHost.Frames(12, 0.5f);
            Assert.Equal("Double gold tonight", text.text);
            // Another 8 s runs out the queue, and the ticker closes.
            EngineHost.Frames(16, 0.5f);
            Assert.False(line.gameObject.activeSelf);
        }
    }
}
