using System.Linq;
using System.Threading;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The client against the server stand-in: account login over HTTP, the room server's login sequence, pushes,
    // the heartbeat and a dropped connection.
    public class NetworkTests
    {
        // The login screen registers an account and logs in with it: the account service hands over the room server,
        // the room server's login sequence fills the player, and its NoviceBoot push sends the player on to the main scene.
        [Fact]
        public void LoginScreenRegistersAndLogsInThroughTheServers()
        {
            using (StandInServer server = StartServer())
            {
                LoginView view = OpenLoginScreen();
                Click(view.rigisterButton);
                view.rigisterIdInput.value = "alice";
                view.rigisterPassWord.value = "secret1";
                view.rigisterPassWord2.value = "secret1";
                // Registering puts the new account into the login fields, so start logs in without
                // typing.
                Click(view.rigisterCommitButton);
                Assert.True(TestGame.RunUntil(() => view.loginRoot.activeSelf));
                Assert.Equal("alice", view.userIdInput.value);
                Assert.Equal("secret1", view.passInput.value);

                Click(view.start);
                // The NoviceBoot push sets the next scene to MainScene.
                Assert.True(TestGame.RunUntil(() => SingletonExtendMono<GameSceneManager>.Instance.getNextSceneName() == "MainScene"));

                // The room server address comes from the account service's answer.
                Assert.Equal("127.0.0.1", GameConfig.serverIp);
                Assert.Equal(server.RoomPort.ToString(), GameConfig.portIp);
                CgRoleCreate create = (CgRoleCreate)server.Received.First(m => m.Id == (int)CommandDefine.CGRoleCreate).Message;
                Assert.Equal("alice", create.userId);
                Assert.Equal(PsPlatformType.PLAT_VISITOR, create.platform);
                Assert.False(string.IsNullOrEmpty(create.timestamp));
                CgRoleInfo info = (CgRoleInfo)server.Received.First(m => m.Id == (int)CommandDefine.CGRoleInfo).Message;
                PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
                Assert.Equal(info.roleId, player.RoleId);
                Assert.Equal("alice", player.UserID);
                Assert.Equal("alice", player.Name);
                Assert.Equal(server.Face, player.Face);
                // The first four room messages must come in this order: time sync, create, login,
                // info.
                Assert.Equal(new[] { (int)MsgIdDefine.SyncTime, (int)CommandDefine.CGRoleCreate, (int)CommandDefine.CGRoleLogin, (int)CommandDefine.CGRoleInfo },
                    server.Received.Select(m => m.Id).Take(4));
            }
        }

        // What the room server pushes reaches GlobalMessageHandler: a currency update lands in the player's data.
        [Fact]
        public void ServerPushReachesTheGlobalHandler()
        {
            using (StandInServer server = StartServer())
            {
                LogIn("bob");
                // The menu asks for the role info as it opens; its answer comes in before the push.
                MenuView menu = (MenuView)TestGame.Opened<MenuViewProxy>(UI_SkinID.UI_Menu).mView;
                Assert.True(TestGame.RunUntil(() => menu.NameLab.text == "bob"));
                // The rune value lands in Essence.
                server.Push((int)MsgIdDefine.GcRoleCurrencyUpdate, new GcRoleCurrencyUpdate { gold = 1200, diamond = 30, crystal = 4, rune = 5, love = 6 });

                PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
                Assert.True(TestGame.RunUntil(() => player.Money == 1200));
                Assert.Equal(30, player.Diamond);
                Assert.Equal(4, player.Crystal);
                Assert.Equal(5, player.Essence);
                Assert.Equal(6, player.Love);
            }
        }

        // After the login the client beats every few seconds; the room server answers, so the connection outlives the
        // heartbeat timeout and still carries messages.
        [Fact]
        public void HeartbeatKeepsTheRoomConnection()
        {
            using (StandInServer server = StartServer())
            {
                LogIn("carol");
                // 100 frames of 0.2 s give 20 game seconds; the 10 ms sleeps give the server
                // thread time to answer each beat.
                for (int i = 0; i < 100; i++)
                {
                    EngineHost.Frame(0.2f);
                    Thread.Sleep(10);
                }

                // At least four beats in 20 game seconds, with no disconnect notice.
                Assert.True(server.Received.Count(m => m.Id == (int)CommandDefine.CGHeart) >= 4);
                Assert.False(SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Notice));
                server.Push((int)MsgIdDefine.GcRoleCurrencyUpdate, new GcRoleCurrencyUpdate { gold = 77 });
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.Money == 77));
            }
        }

        // The room server drops a client in the middle of its login: the client shows the disconnect notice, its button
        // takes it back to the login screen, and logging in again connects anew.
        [Fact]
        public void DroppedConnectionShowsTheNoticeAndLogsInAgain()
        {
            using (StandInServer server = StartServer())
            {
                LoginView view = OpenLoginScreen();
                view.userIdInput.value = "dave";
                view.passInput.value = "secret1";
                Click(view.start);
                // Waiting for the login request makes the drop land in the middle of the login
                // sequence.
                Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == (int)CommandDefine.CGRoleLogin)));
                server.DropConnections();
                // Gives the client socket time to see the close.
                Thread.Sleep(100);

                Assert.True(TestGame.RunUntil(() => SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Notice)));
                NoticeView notice = (NoticeView)SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
                Assert.Equal("[5C5C5CFF]与服务器断开连接", notice._info.text);
                Click(notice._btnM);

                // The login screen is looked up again rather than the old view reused.
                view = WaitForLoginScreen();
                view.userIdInput.value = "dave";
                view.passInput.value = "secret1";
                Click(view.start);
                Assert.True(TestGame.RunUntil(() => SingletonExtendMono<GameSceneManager>.Instance.getNextSceneName() == "MainScene"));
                // One role create per connection: the second login runs the whole sequence on a
                // new connection.
                Assert.Equal(2, server.Received.Count(m => m.Id == (int)CommandDefine.CGRoleCreate));
                Assert.Equal(server.Face, Singleton<PlayerInfoManager>.Instance.Face);
            }
        }

        // The account service on the port LoginViewProxy puts after the editor server label 127.0.0.1.
        private static StandInServer StartServer()
        {
            StandInServer server = new StandInServer(8080, 0, 0);
            server.Start();
            GameConfig._GameType = GameConfig.GameType.InnerLinkMode;
            // The version URL points at the HTTP port the server got at start.
            GameConfig.versionUrl = "http://127.0.0.1:" + server.HttpPort + "/api/version";
            GameConfig.ReadlyCheckVersion = false;
            GameConfig.openGameFirstLogin = true;
            return server;
        }

        // Boots the game; the login screen shows its login panel once the version service says the client is up to date.
        private static LoginView OpenLoginScreen()
        {
            TestGame.Boot();
            return WaitForLoginScreen();
        }

        private static LoginView WaitForLoginScreen()
        {
            Assert.True(TestGame.RunUntil(() => SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Login)));
            LoginView view = (LoginView)SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_Login).m_ViewBaseProxy.mView;
            Assert.True(TestGame.RunUntil(() => view.loginRoot.activeSelf));
            return view;
        }

        private static void LogIn(string user)
        {
            LoginView view = OpenLoginScreen();
            view.userIdInput.value = user;
            view.passInput.value = "secret1";
            Click(view.start);
            Assert.True(TestGame.RunUntil(() => SingletonExtendMono<GameSceneManager>.Instance.getNextSceneName() == "MainScene"));
        }

        private static void Click(GameObject button)
        {
            // Calls the onClick delegate directly, bypassing input; a button with no handler
            // throws a NullReferenceException.
            UIEventListener.Get(button).onClick(button);
        }
    }
}
