using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // Login screens: the login sequence, the opening story of a new player and the choice of a name.
    public class LoginScreenTests
    {
        // The login form refuses an empty password and sends nothing; once the account service has answered, the room
        // server's login sequence closes the login screen, keeps the account for the next time and opens the menu with
        // the player's name. (The account service itself is on the port the form's server label implies; the network
        // tests use it.)
        [Fact]
        public void LoginFormSendsTheLoginAndTheMenuOpens()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.Boot();
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                LoginView login = (LoginView)TestGame.Opened<LoginViewProxy>(UI_SkinID.UI_Login).mView;
                Assert.True(TestGame.RunUntil(() => login.loginRoot.activeSelf));

                login.userIdInput.value = "erin";
                login.passInput.value = string.Empty;
                TestGame.Click(login.start);
                NoticeView notice = (NoticeView)TestGame.Opened<NoticeProxy>(UI_SkinID.UI_Notice).mView;
                // The exact text shown, colour tag included twice.
                Assert.Equal("[5C5C5CFF][5C5C5CFF]密码不能为空!请输入密码![-]", notice._info.text);
                // The wait panel staying closed is taken as nothing having been sent.
                Assert.False(ui.CheckUIShow(UI_SkinID.UI_ReceivePanle));

                login.passInput.value = "secret1";
                TestGame.Connect(server, "erin");
                MenuView menu = (MenuView)TestGame.Opened<MenuViewProxy>(UI_SkinID.UI_Menu).mView;
                Assert.True(TestGame.RunUntil(() => menu.NameLab.text == "erin"));
                // The role is created under the typed user id. The login that follows uses the
                // role id the game kept.
                Assert.Equal("erin", ((CgRoleCreate)server.Received.First(m => m.Id == (int)CommandDefine.CGRoleCreate).Message).userId);
                Assert.Equal(GameConfig.roleId, ((CgRoleLogin)server.Received.First(m => m.Id == (int)CommandDefine.CGRoleLogin).Message).roleId);
                Assert.False(ui.CheckUIShow(UI_SkinID.UI_Login));
                Assert.Same(menu, ui.mCurUI.m_ViewBaseProxy.mView);
                // The account is kept under these keys for the next login.
                Assert.Equal("erin", PlayerPrefs.GetString("editorUserId"));
                Assert.Equal("secret1", PlayerPrefs.GetString("editorPassWord"));
            }
        }

        // The outer build's form (no editor server list) logs in at the official account host, here the stand-in.
        [Fact]
        public void OuterLoginFormLogsInAtTheAccountHost()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                WWW.Hosts["login2.game-api.example"] = server.HttpPort;
                // Set after Reset and before Boot, so the form is built as the outer one.
                GameConfig._GameType = GameConfig.GameType.Outer;
                TestGame.Boot();
                LoginView login = (LoginView)TestGame.Opened<LoginViewProxy>(UI_SkinID.UI_Login).mView;
                Assert.True(TestGame.RunUntil(() => login.loginRoot.activeSelf));

                login.userIdInput.value = "olga";
                login.passInput.value = "secret1";
                TestGame.Click(login.start);
                MenuView menu = (MenuView)TestGame.Opened<MenuViewProxy>(UI_SkinID.UI_Menu).mView;
                Assert.True(TestGame.RunUntil(() => menu.NameLab.text == "olga"));
            }
        }

        // A new player gets the opening story: each step waits for the end of its animation (the clip's Next event), the
        // clips' colour events fade the clouds of the first step and the scene of the second, and the last step asks for a name.
        [Fact]
        public void NewPlayerWatchesTheOpeningStoryAndIsAskedForAName()
        {
            TestGame.Reset();
            // 0 makes the story play. Its end sets it to 1.
            PlayerPrefs.SetInt("First_Open", 0);
            TestGame.LogIn("r8", true);
            TestGame.Reply((int)MsgIdDefine.NoviceBoot, new GcNoviceBoot { content = string.Empty });

            GameObject anim = GameObject.Find("OpenAnim(Clone)");
            Assert.NotNull(anim);
            Assert.Same(SingletonExtendMono<UIManager>.Instance.GetUIAnchor(UIAnchorType.Center).transform, anim.transform.parent);
            Transform story = anim.transform;
            GameObject next = story.Find("_btnNext").gameObject;

            // The first tap starts the story at step 1 alone.
            TestGame.Click(next);
            Assert.True(story.Find("_step1").gameObject.activeSelf);
            Assert.False(story.Find("_step2").gameObject.activeSelf);

            UITexture cloud = story.Find("_yun1").GetComponent<UITexture>();
            UITexture scene = story.Find("_left").GetComponent<UITexture>();
            for (int step = 1; step <= 3; step++)
            {
                GameObject stepNext = story.Find("_step" + step + "Next").gameObject;
                Assert.True(TestGame.RunUntil(() => stepNext.activeSelf), "step " + step + " did not end");
                Assert.True(cloud.alpha < 1f);
                // The clouds are faded from step 1 on, the scene only from step 2.
                Assert.Equal(step >= 2, scene.alpha < 1f);
                TestGame.Click(next);
                // One frame after the tap lets the next step start before its Next is looked for.
                EngineHost.Frame();
            }

            ChangeNameProxy changeName = TestGame.Opened<ChangeNameProxy>(UI_SkinID.UI_ChangeName);
            Assert.True(changeName.mView.IsOpen());
            Assert.Null(GameObject.Find("OpenAnim(Clone)"));
            Assert.Equal(1, PlayerPrefs.GetInt("First_Open"));
        }

        // The name screen fills in the random name the server offers (cut to five characters when longer than six),
        // refuses blank and too long names on the spot and shows a name taken; it sends the chosen name, and the
        // server's yes enters the game under it.
        [Fact]
        public void NameChangeSendsTheNewNameAndEntersTheGame()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                // NewUser makes the login lead through the story to the name screen.
                server.NewUser = true;
                TestGame.LogIn(server, "zoe");
                ChangeNameView view = WatchStory();
                // The field starts with the login name, before any random name arrives.
                Assert.True(TestGame.RunUntil(() => view.NameLab.value == "zoe"));
                server.Push(1010, new GcRoleNameRandom { name = "Longsnake" });
                // "Longsnake" has 9 characters, over 6, so it is cut to its first 5: "Longs".
                Assert.True(TestGame.RunUntil(() => view.NameLab.value == "Longs"));

                view.NameLab.value = string.Empty;
                TestGame.Click(view.SureChangeNameBtn);
                Assert.True(view.Tips.activeSelf);
                Assert.Equal(TextData.Name_To_NO, view.TipsLab.text);
                // A name with a space is refused like a blank one.
                view.NameLab.value = "a b";
                TestGame.Click(view.SureChangeNameBtn);
                Assert.Equal(TextData.Name_To_NO, view.TipsLab.text);
                // 7 characters is refused as too long.
                view.NameLab.value = "Sevench";
                TestGame.Click(view.SureChangeNameBtn);
                Assert.Equal(TextData.Name_To_Long, view.TipsLab.text);
                // None of the refused names reached the server.
                Assert.DoesNotContain(server.Received, m => m.Id == (int)CommandDefine.CGRoleNameChange);
                // Error code 2 from the server is shown as a name already taken.
                server.Push(1008, new GcRoleNameChange { errorCode = 2 });
                Assert.True(TestGame.RunUntil(() => view.TipsLab.text == TextData.Name_Repeate));

                view.NameLab.value = "Bob";
                TestGame.Click(view.SureChangeNameBtn);
                MenuView menu = (MenuView)TestGame.Opened<MenuViewProxy>(UI_SkinID.UI_Menu).mView;
                CgRoleNameChange sent = (CgRoleNameChange)server.Received.First(m => m.Id == (int)CommandDefine.CGRoleNameChange).Message;
                Assert.Equal("Bob", sent.name);
                Assert.Equal(1, sent.sex);
                Assert.Equal("Bob", Singleton<PlayerInfoManager>.Instance.Name);
                Assert.False(Singleton<PlayerInfoManager>.Instance.IsNew);
                Assert.True(TestGame.RunUntil(() => menu.NameLab.text == "Bob"));
            }
        }

        // A new player whose tutorial is not done goes from his name into the tutorial battle; the name screen, kept
        // over the map's loading, goes once the map is built.
        [Fact]
        public void ANewPlayersNameLeadsIntoTheTutorial()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                server.NewUser = true;
                server.Guide = string.Empty;
                TestGame.LogIn(server, "amy");
                // The fight is prepared before the name is confirmed, so the tutorial battle the
                // confirmation leads to can start.
                FightTests.PrepareFight(PsRoomType.ITEM);
                ChangeNameView view = WatchStory();
                Assert.True(TestGame.RunUntil(() => view.NameLab.value == "amy"));
                TestGame.Click(view.SureChangeNameBtn);
                Assert.True(TestGame.RunUntil(() => GuideScene.Instance != null && GuideScene.Instance.mSelf != null));
                // The name screen goes a few frames after the scene is built, not with it.
                EngineHost.Frames(5);
                Assert.Null(GameObject.Find("ChangeNamePanel(Clone)"));
                Assert.True(GameObject.Find("Guide(Clone)").activeInHierarchy);
            }
        }

        // The opening story watched to its end, a tap after each step: the name screen it opens.
        private static ChangeNameView WatchStory()
        {
            // The story appears some frames after login, so it is waited for.
            Assert.True(TestGame.RunUntil(() => GameObject.Find("OpenAnim(Clone)") != null));
            Transform story = GameObject.Find("OpenAnim(Clone)").transform;
            for (int step = 1; step <= 3; step++)
            {
                GameObject stepNext = story.Find("_step" + step + "Next").gameObject;
                Assert.True(TestGame.RunUntil(() => stepNext.activeSelf), "step " + step + " did not end");
                TestGame.Click(story.Find("_btnNext").gameObject);
            }
            return (ChangeNameView)TestGame.Opened<ChangeNameProxy>(UI_SkinID.UI_ChangeName).mView;
        }
    }
}
