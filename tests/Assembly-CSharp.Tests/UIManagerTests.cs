using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class UIManagerTests
    {
        // Opens a popup as the game's callers do and waits for its load-over callback.
        private static UIInfo ShowPopUI<T>(UI_SkinID id) where T : BaseViewProxy, new()
        {
            UIInfo shown = null;
            // The callback is the only signal that loading finished, so the helper waits on it and
            // fails the test if it never fires within the 2000 limit.
            UIManager.Instance.ShowPopUI<T>(id, info => shown = info);
            Assert.True(TestGame.RunUntil(() => shown != null, 2000));
            return shown;
        }

        /// <summary>
        /// Counts direct children only, so a second clone of a prefab placed under the anchor shows
        /// up as a count of 2.
        /// </summary>
        private static int ChildrenNamed(Transform parent, string name)
        {
            int count = 0;
            for (int i = 0; i < parent.childCount; i++)
            {
                if (parent.GetChild(i).name == name)
                {
                    count++;
                }
            }
            return count;
        }

        // Screens opened into the stack (the team room's shop, then the recharge screen a not-enough dialog opens over it)
        // go back in order: closing the top one makes the one below the current screen again, and open.
        [Fact]
        public void ClosingAStackedScreenGoesBackToTheOneBelow()
        {
            TestGame.InMenu();
            UIManager ui = UIManager.Instance;
            ui.ShowUI<ShopProxy>(UI_SkinID.UI_Shop, UIAnchorType.Center, false, true);
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Shop)));
            ui.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true);
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_PayPanel)));

            ui.CloseUI(UI_SkinID.UI_PayPanel);
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_PayPanel));
            Assert.True(ui.CheckUIShow(UI_SkinID.UI_Shop));
            // CheckUIShow alone is not enough here: the shop must also have been reopened when the
            // recharge screen above it closed.
            Assert.True(ui.GetUI(UI_SkinID.UI_Shop).m_ViewBaseProxy.mView.IsOpen());

            // No id is given, so this closes the shop only because it became the current screen
            // again.
            ui.CloseCurUI();
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_Shop));
        }

        // ShowUI loads the view's prefab from Assets/Resources, binds the view's fields through its ScriptViewSkin and
        // places it under its anchor; CloseUI closes it, and showing it again opens the kept instance.
        [Fact]
        public void ShowUIOpensAViewFromItsPrefabWithItsFieldsBoundAndCloseUIClosesIt()
        {
            TestGame.BootToLoginForm();
            Transform center = UIManager.Instance.GetUIAnchor(UIAnchorType.Center).transform;

            NoticeView view = (NoticeView)ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;

            GameObject panel = view.gameObject;
            // "(Clone)" is the suffix Unity gives instantiated objects, which shows the panel came
            // from the prefab and not from the scene.
            Assert.Equal("NoticePanel(Clone)", panel.name);
            Assert.Same(center, panel.transform.parent);
            // Each field must be the very component found under the child of the same name,
            // proving ScriptViewSkin bound it.
            Assert.Same(panel.transform.Find("_title").GetComponent<UILabel>(), view._title);
            Assert.Same(panel.transform.Find("_btnL").gameObject, view._btnL);
            Assert.Same(panel.transform.Find("_bg").GetComponent<UISprite>(), view._bg);
            Assert.True(panel.activeSelf);
            Assert.True(UIManager.Instance.CheckUIShow(UI_SkinID.UI_Notice));

            UIManager.Instance.CloseUI(UI_SkinID.UI_Notice);
            Assert.False(panel.activeSelf);
            Assert.False(UIManager.Instance.CheckUIShow(UI_SkinID.UI_Notice));

            ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice);
            Assert.True(panel.activeSelf);
            // Exactly one clone shows that the second show reused the closed instance instead of
            // loading the prefab again.
            Assert.Equal(1, ChildrenNamed(center, "NoticePanel(Clone)"));
            Assert.Empty(TestGame.Errors);
        }

        // On the login screen (after a logout), popups stack above the screen, each above the one before;
        // closing the top one makes the one below current again, and the screen stays shown.
        [Fact]
        public void PopupsSitAboveTheScreenAndClosingOneGoesBackToTheOneBelow()
        {
            TestGame.BootToLoginForm();
            // Re-entering the login scene from the preload scene is how this test brings the login
            // screen back after a logout.
            GameSceneManager.Instance.EnterScene<LoginScene>("PreloadScene");
            Assert.True(TestGame.RunUntil(() => GameSceneManager.Instance.GetCurScene().SceneName == "LoginScene"
                && UIManager.Instance.CheckUIShow(UI_SkinID.UI_Login), 2000));
            UIInfo login = UIManager.Instance.GetUI(UI_SkinID.UI_Login);

            UIInfo waiting = ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle);
            UIInfo notice = ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice);

            int screenDepth = login.m_ViewBaseProxy.mView.GetViewDepthMax();
            int waitingDepth = waiting.m_ViewBaseProxy.mView.GetViewDepthMax();
            // Depths must be strictly greater; equal depths would leave the draw order undecided.
            Assert.True(waitingDepth > screenDepth);
            Assert.True(notice.m_ViewBaseProxy.mView.GetViewDepthMax() > waitingDepth);
            Assert.Same(notice, UIManager.Instance.mCurPopUI);
            // Popups go into mCurPopUI and never replace mCurUI, so the screen stays current
            // underneath them.
            Assert.Same(login, UIManager.Instance.mCurUI);

            UIManager.Instance.CloseUI(UI_SkinID.UI_Notice);
            Assert.Same(waiting, UIManager.Instance.mCurPopUI);
            Assert.True(login.m_ViewBaseProxy.mView.IsOpen());

            UIManager.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            // With the last popup closed there is no current popup at all, not a stale one.
            Assert.Null(UIManager.Instance.mCurPopUI);
            Assert.False(waiting.m_ViewBaseProxy.mView.IsOpen());

            // A dialog shown again when no other popup is up opens above the screen and closes again.
            ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice);
            // Compared with the screen's depth, not the waiting popup's, since that popup is
            // already closed.
            Assert.True(notice.m_ViewBaseProxy.mView.GetViewDepthMax() > screenDepth);
            UIManager.Instance.CloseUI(UI_SkinID.UI_Notice);
            Assert.False(notice.m_ViewBaseProxy.mView.IsOpen());
            Assert.Empty(TestGame.Errors);
        }

        // What UIManager refuses: a second ShowUI while the first is loading loads nothing more, closing a view that
        // is not shown does nothing, and a skin id with no prefab in UIResourceDefine is not found.
        [Fact]
        public void ShowUIWhileLoadingUnshownCloseAndUnknownSkinIdAreRefused()
        {
            TestGame.BootToLoginForm();
            Transform center = UIManager.Instance.GetUIAnchor(UIAnchorType.Center).transform;

            int loaded = 0;
            UIManager.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, info => loaded++);
            // Sent before the first load finishes, so it hits the still-loading case.
            UIManager.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, info => loaded++);
            Assert.True(TestGame.RunUntil(() => loaded > 0, 2000));
            // Extra frames give a late second load a chance to call back, so a count of 1 really
            // means it was dropped.
            EngineHost.Frames(3);
            Assert.Equal(1, loaded);
            Assert.Equal(1, ChildrenNamed(center, "NoticePanel(Clone)"));

            UIInfo current = UIManager.Instance.mCurPopUI;
            // UI_ReceivePanle was never shown in this test, so closing it must leave the current
            // popup as it was.
            UIManager.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            Assert.Same(current, UIManager.Instance.mCurPopUI);
            Assert.True(UIManager.Instance.CheckUIShow(UI_SkinID.UI_Notice));

            // The exception comes from the call itself, before any load starts.
            Assert.Throws<KeyNotFoundException>(() => UIManager.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_PopShopPanel));
            Assert.Empty(TestGame.Errors);
        }
    }
}
