using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // Login screens: the login sequence, the opening story of a new player and the choice of a name.
    public class LoginScreenTests
    {
        // The replies of the login sequence close the login screen, fill in the player and apply the role's kept
        // settings (here music off); NoviceBoot sends a player past the guides to the menu.
        [Fact]
        public void LoginRepliesCloseTheLoginScreenAndOpenTheMenu()
        {
            TestGame.Reset();
            PlayerPrefs.SetInt("r7MusicSlider", 0);
            TestGame.LogIn("r7", false);

            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_Login));
            Assert.Equal("r7", GameConfig.roleId);
            Assert.Equal("Me", Singleton<PlayerInfoManager>.Instance.Name);
            Assert.Equal(0, PlayerPrefs.GetInt("r7MusicSlider"));
            Assert.False(Singleton<AudioManager>.Instance.MusicBG);
            Assert.False(Singleton<PlayerInfoManager>.Instance.IsNew);

            TestGame.Reply((int)MsgIdDefine.NoviceBoot, new GcNoviceBoot { content = "1|-1;2|-1;3|-1;4|-1;5|-1" });
            MenuViewProxy menu = TestGame.Opened<MenuViewProxy>(UI_SkinID.UI_Menu);
            Assert.Equal("MainScene", SingletonExtendMono<GameSceneManager>.Instance.GetCurScene().SceneName);
            Assert.Same(menu, ui.mCurUI.m_ViewBaseProxy);
        }

        // A new player gets the opening story: each step waits for the end of its animation, and the last one asks for a name.
        [Fact]
        public void NewPlayerWatchesTheOpeningStoryAndIsAskedForAName()
        {
            TestGame.Reset();
            PlayerPrefs.SetInt("First_Open", 0);
            TestGame.LogIn("r8", true);
            TestGame.Reply((int)MsgIdDefine.NoviceBoot, new GcNoviceBoot { content = string.Empty });

            GameObject anim = GameObject.Find("OpenAnim(Clone)");
            Assert.NotNull(anim);
            Assert.Same(SingletonExtendMono<UIManager>.Instance.GetUIAnchor(UIAnchorType.Center).transform, anim.transform.parent);
            Transform story = anim.transform;
            GameObject next = story.Find("_btnNext").gameObject;

            TestGame.Click(next);
            Assert.True(story.Find("_step1").gameObject.activeSelf);
            Assert.False(story.Find("_step2").gameObject.activeSelf);

            for (int step = 1; step <= 3; step++)
            {
                story.Find("_step" + step).GetComponent<OpenAnimEvent>().Next();
                Assert.True(story.Find("_step" + step + "Next").gameObject.activeSelf);
                TestGame.Click(next);
                EngineHost.Frame();
            }

            ChangeNameProxy changeName = TestGame.Opened<ChangeNameProxy>(UI_SkinID.UI_ChangeName);
            Assert.True(changeName.mView.IsOpen());
            Assert.Null(GameObject.Find("OpenAnim(Clone)"));
            Assert.Equal(1, PlayerPrefs.GetInt("First_Open"));
        }

        // The name screen fills in the random name the server offers (cut to five characters when longer than six),
        // refuses blank and too long names on the spot, shows a name taken, and enters the game once the name is accepted.
        [Fact]
        public void NameChangeTakesARandomNameRefusesBadOnesAndEntersTheGame()
        {
            TestGame.LogIn("r9", true);
            GuideDefine.SetGuideData("1|-1;2|-1;3|-1;4|-1;5|-1");
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            ui.ShowUI<ChangeNameProxy>(UI_SkinID.UI_ChangeName, UIAnchorType.Center, false, false);
            ChangeNameView view = (ChangeNameView)TestGame.Opened<ChangeNameProxy>(UI_SkinID.UI_ChangeName).mView;

            TestGame.Reply(1010, new GcRoleNameRandom { name = "Longsnake" });
            Assert.Equal("Longs", view.NameLab.value);
            TestGame.Reply(1010, new GcRoleNameRandom { name = "Viper" });
            Assert.Equal("Viper", view.NameLab.value);

            view.NameLab.value = string.Empty;
            TestGame.Click(view.SureChangeNameBtn);
            Assert.True(view.Tips.activeSelf);
            Assert.Equal(TextData.Name_To_NO, view.TipsLab.text);
            view.NameLab.value = "a b";
            TestGame.Click(view.SureChangeNameBtn);
            Assert.Equal(TextData.Name_To_NO, view.TipsLab.text);
            view.NameLab.value = "Sevench";
            TestGame.Click(view.SureChangeNameBtn);
            Assert.Equal(TextData.Name_To_Long, view.TipsLab.text);

            view.NameLab.value = "Bob";
            TestGame.Click(view.SureChangeNameBtn);
            Assert.Equal(1, Singleton<PlayerInfoManager>.Instance.Sex);
            TestGame.Reply(1008, new GcRoleNameChange { errorCode = 2 });
            Assert.Equal(TextData.Name_Repeate, view.TipsLab.text);
            Assert.True(Singleton<PlayerInfoManager>.Instance.IsNew);

            TestGame.Reply(1008, new GcRoleNameChange { errorCode = 1, name = "Bob", face = "1001,2001", sex = 1 });
            Assert.Equal("Bob", Singleton<PlayerInfoManager>.Instance.Name);
            Assert.Equal("1001,2001", Singleton<PlayerInfoManager>.Instance.Face);
            Assert.False(Singleton<PlayerInfoManager>.Instance.IsNew);
            TestGame.Opened<MenuViewProxy>(UI_SkinID.UI_Menu);
        }
    }
}
