/*
 * Drives four popups (the two-button notice, the toast, the waiting overlay and the bulletin)
 * after booting the game to its login form, in the ways the running game reaches them. Server
 * messages go through CommunicationCenter's queue and are handled on later frames, clicks call the
 * NGUI listener and then finish their frame, and time passes through EngineHost frames of a chosen
 * length so countdowns, tweens and queues can be checked at known moments. Every test ends by
 * checking that TestGame.Errors is still empty.
 */
using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class DialogTests
    {
        // A server push as the socket hands it on: queued in CommunicationCenter, dispatched by the next frames.
        private static void Push(MsgIdDefine id, object message)
        {
            // The message waits in the same queue as socket data, so a registered handler sees it
            // only when a frame dispatches it; the two frames run that dispatch before the caller
            // asserts.
            CommunicationCenter.Instance.AddMsg(new MessageObject { CmdID = (int)id, Obj = message });
            EngineHost.Frames(2);
        }

        // A click as NGUI delivers it, inside a frame: the rest of that frame (LateUpdate) runs after it.
        private static void Click(GameObject button)
        {
            // Get returns the button's listener and onClick is called directly; the following
            // frame lets that frame's late work finish before any assertion.
            UIEventListener.Get(button).onClick(button);
            EngineHost.Frame();
        }

        private static NoticeView ShownNotice()
        {
            // Waits, with a bound of 2000, until UIManager reports the notice shown; the cast to
            // NoticeView throws if that skin holds another view.
            Assert.True(TestGame.RunUntil(() => UIManager.Instance.CheckUIShow(UI_SkinID.UI_Notice), 2000));
            return (NoticeView)UIManager.Instance.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
        }

        // The "logged in elsewhere" push opens the two-button notice: cancel only closes it, confirm runs its callback
        // (back to the login scene), and left alone its 15 s countdown closes it.
        [Fact]
        public void TwoButtonNoticeCallsTheChosenCallbackOrClosesWhenItsTimeRunsOut()
        {
            TestGame.BootToLoginForm();
            // Without this registration no handler takes GcRepeatLoginReset, and the notice never
            // opens.
            new GlobalMessageHandler().RegistMessageHandler();

            Push(MsgIdDefine.GcRepeatLoginReset, new GcRoleRepeatLogin());
            NoticeView notice = ShownNotice();
            Assert.Equal(TextData.Notice, notice._title.text);
            Assert.Equal(TextData.Account_Offsite_Login, notice._info.text);
            Assert.Equal(TextData.Confirm + "(15)", notice._btnLeft.text);
            Assert.Equal("取消", notice._btnRight.text);
            Assert.True(notice._btnL.activeSelf && notice._btnR.activeSelf && !notice._btnM.activeSelf);

            // The right button is the cancel: it closes the notice, and the next scene name stays
            // empty, so nothing ran.
            Click(notice._btnR);
            Assert.False(UIManager.Instance.CheckUIShow(UI_SkinID.UI_Notice));
            Assert.False(notice.IsOpen());
            Assert.Equal(string.Empty, GameSceneManager.Instance.getNextSceneName());

            Push(MsgIdDefine.GcRepeatLoginReset, new GcRoleRepeatLogin());
            // Three frames of 0.5 s make 1.5 s after the push, so one whole second has passed and
            // the label reads 14.
            EngineHost.Frames(3, 0.5f);
            Assert.Equal(TextData.Confirm + "(14)", ShownNotice()._btnLeft.text);
            // Another 48 × 0.5 s = 24 s takes the total well past the 15 s, and the notice closes
            // itself; the empty scene name shows that running out acts like cancel, not confirm.
            EngineHost.Frames(48, 0.5f);
            Assert.False(notice.IsOpen());
            Assert.Equal(string.Empty, GameSceneManager.Instance.getNextSceneName());

            Push(MsgIdDefine.GcRepeatLoginReset, new GcRoleRepeatLogin());
            // The third push shows 15 again, so the countdown starts over each time; the same view
            // object is reused, which is why the earlier notice variable can still be clicked.
            Assert.Equal(TextData.Confirm + "(15)", ShownNotice()._btnLeft.text);
            Click(notice._btnL);
            Assert.False(notice.IsOpen());
            Assert.Equal("PreloadScene", GameSceneManager.Instance.getNextSceneName());
            Assert.Empty(TestGame.Errors);
        }

        // The toast (TipsProxy) rises from y=-300 to y=-150 over 0.7 s with its text, then hides.
        [Fact]
        public void ToastShowsItsTextThenGoesAfterItsTime()
        {
            TestGame.BootToLoginForm();
            // Once the login form is up, the tips view exists but is closed.
            Assert.True(TestGame.RunUntil(() => UIManager.Instance.CheckUIShow(UI_SkinID.UI_Tips), 2000));
            TipsView tips = (TipsView)TipsProxy.Instance.mView;
            Assert.False(tips.IsOpen());

            // SetData opens the toast and sets its text within this call, with no frame in
            // between.
            TipsProxy.Instance.SetData(TextData.Confirm);
            Assert.True(tips.IsOpen());
            Assert.Equal(TextData.Confirm, tips._text.text);
            Assert.Equal(-300f, tips._move.transform.localPosition.y);

            // Partway through, the toast is still open and strictly between its start and end
            // heights.
            EngineHost.Frames(15);
            Assert.True(tips.IsOpen());
            Assert.InRange(tips._move.transform.localPosition.y, -299f, -151f);

            EngineHost.Frames(20);
            Assert.Equal(-150f, tips._move.transform.localPosition.y);
            Assert.False(tips.IsOpen());
            Assert.Empty(TestGame.Errors);
        }

        // The waiting overlay cycles its dots once a second until it is closed, and starts over when shown again.
        [Fact]
        public void WaitingOverlayCyclesItsTextUntilClosed()
        {
            TestGame.BootToLoginForm();
            LoadReceiveView waiting = null;
            // The view arrives through the callback once loaded, so the test polls for it.
            UIManager.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, info => waiting = (LoadReceiveView)info.m_ViewBaseProxy.mView);
            Assert.True(TestGame.RunUntil(() => waiting != null, 2000));
            // The background covers the screen scaled by UIManager's factor, rounded up with
            // CeilToInt.
            float scale = UIManager.Instance.GetScalePre();
            Assert.Equal(Mathf.CeilToInt(Screen.width * scale), waiting._bg.width);
            Assert.Equal(Mathf.CeilToInt(Screen.height * scale), waiting._bg.height);
            Assert.Equal(TextData.Waiting1, waiting._str.text);

            // 3 × 0.4 s = 1.2 s, then 3 × 0.35 s = 1.05 s more (2.25 s in all); the two expected
            // texts fix the cycle at those moments.
            EngineHost.Frames(3, 0.4f);
            Assert.Equal(TextData.Waiting3, waiting._str.text);
            EngineHost.Frames(3, 0.35f);
            Assert.Equal(TextData.Waiting2, waiting._str.text);

            UIManager.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            // Ten frames of 0.4 s (4 s) pass while closed, and the text stays put: the cycle stops
            // with the screen.
            EngineHost.Frames(10, 0.4f);
            Assert.False(waiting.IsOpen());
            Assert.Equal(TextData.Waiting2, waiting._str.text);

            // Showing it again opens the same view at once and resets the text to its first step.
            UIManager.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle);
            Assert.True(waiting.IsOpen());
            Assert.Equal(TextData.Waiting1, waiting._str.text);
            Assert.Empty(TestGame.Errors);
        }

        // The bulletin (TipsTwo, TipsThree) shows the server's notices one after another, each for its time, then hides;
        // closed, it stops listening.
        [Fact]
        public void BulletinShowsQueuedNoticesEachForItsTimeThenHides()
        {
            TestGame.BootToLoginForm();
            // The notice keys in the pushes are turned into text through the JSON tables loaded
            // here.
            Singleton<JsonManager>.Instance.InitJsonData();
            new GlobalMessageHandler().RegistMessageHandler();
            // Clearing Instance makes the poll below wait for this proxy rather than one left over
            // from an earlier test.
            BulltinNoticeProxy.Instance = null;
            UIManager.Instance.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice);
            Assert.True(TestGame.RunUntil(() => BulltinNoticeProxy.Instance != null, 2000));
            BulltinNoticeView bulletin = (BulltinNoticeView)BulltinNoticeProxy.Instance.mView;
            UILabel three = bulletin.TipsThree.transform.Find("_content").GetComponent<UILabel>();
            UILabel two = bulletin.TipsTwo.transform.Find("_content").GetComponent<UILabel>();

            // The entries of the data JSON array fill the notice's text, as the expected "Tom…a
            // shield" label shows.
            Push(MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_BUFF, content = "keyNotice109", data = "[\"Tom\",\"a shield\"]" });
            Push(MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_BUFF, content = "keyNotice305", data = "[\"all hands\"]" });
            // The FIGHT notice goes to TipsTwo, while the two BUFF notices queue on TipsThree.
            Push(MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_FIGHT, content = "keyNotice203" });
            Assert.True(bulletin.TipsThree.activeSelf);
            Assert.Equal("Tom获得了a shield", three.text);
            Assert.True(bulletin.TipsTwo.activeSelf);
            Assert.Equal("[DE4B4BFF]我方防御塔正在遭受攻击[-]", two.text);

            // After 6 × 0.5 s = 3 s the first BUFF notice has given way to the second.
            EngineHost.Frames(6, 0.5f);
            Assert.True(bulletin.TipsThree.activeSelf);
            Assert.Equal("all hands", three.text);

            // Five more seconds (8 s in all) empty the queue: TipsThree hides and its text is
            // cleared.
            EngineHost.Frames(10, 0.5f);
            Assert.False(bulletin.TipsThree.activeSelf);
            Assert.Equal(string.Empty, three.text);

            // Closed, the bulletin no longer listens.
            UIManager.Instance.CloseUI(UI_SkinID.UI_BulltinNotice);
            // Sent after the close, this notice leaves the label empty.
            Push(MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_BUFF, content = "keyNotice305", data = "[\"late\"]" });
            Assert.Equal(string.Empty, three.text);
            Assert.Empty(TestGame.Errors);
        }
    }
}
