using System.Linq;
using com.tencent.ace.drabetra.snake;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class PlatformSdkTests
    {
        // The SDK login (GameConfig._GameType ThirdSDK, its default): once the version check is over the login screen asks
        // the SDK to sign in; its answer "Login|<token>|..." comes through GameManager.ReceiveAndroidFormMessage, the token
        // logs in at the account service (the code's login host, pointed at the server stand-in), and the room server's
        // login sequence follows up to the main scene and its menu (the start host/ makes).
        [Fact]
        public void SdkSignInLeadsToTheAccountAndRoomServerLogin()
        {
            using (StandInServer server = new StandInServer(0, 0, 0))
            {
                server.Start();
                // Routes the code's login host to the server's HTTP port, so the SDK token's
                // account login reaches it.
                WWW.Hosts["login2.game-api.example"] = server.HttpPort;
                GameConfig._GameType = GameConfig.GameType.ThirdSDK;
                GameConfig.versionUrl = "http://127.0.0.1:" + server.HttpPort + "/api/version";
                GameConfig.ReadlyCheckVersion = false;
                GameConfig.openGameFirstLogin = true;
                // Every setting above is made before Boot, which starts the version check and
                // login with them.
                TestGame.Boot();

                Assert.True(TestGame.RunUntil(() => SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Menu)));
                Assert.IsType<MainScene>(SingletonExtendMono<GameSceneManager>.Instance.GetCurScene());
                // The userId comes from the account login and must be the one the player keeps.
                CgRoleCreate create = (CgRoleCreate)server.Received.First(m => m.Id == (int)CommandDefine.CGRoleCreate).Message;
                Assert.False(string.IsNullOrEmpty(create.userId));
                Assert.Equal(create.userId, Singleton<PlayerInfoManager>.Instance.UserID);
                // The room login order: time sync, role create, role login, role info.
                Assert.Equal(new[] { (int)MsgIdDefine.SyncTime, (int)CommandDefine.CGRoleCreate, (int)CommandDefine.CGRoleLogin, (int)CommandDefine.CGRoleInfo },
                    server.Received.Select(m => m.Id).Take(4));
                Assert.False(SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_ReceivePanle));
                Assert.Empty(TestGame.Errors);
            }
        }

        // "Back to login" in the menu's settings signs out of the SDK (AndroidPlatform.Logout); the SDK answers "Logout"
        // through GameManager.ReceiveAndroidFormMessage and the game leaves the menu for the login scene and screen.
        [Fact]
        public void SdkSignOutReturnsToTheLoginScreen()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "sam");
                TestGame.Click(menu.SetGameBtn);
                SetGameView settings = (SetGameView)TestGame.Opened<SetGameProxy>(UI_SkinID.UI_SetGame).mView;
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                // Checked beforehand, so the later check shows that the sign-out brought the login
                // screen back.
                Assert.False(ui.CheckUIShow(UI_SkinID.UI_Login));

                TestGame.Click(settings._backLogin);

                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Login)));
                Assert.IsType<LoginScene>(SingletonExtendMono<GameSceneManager>.Instance.GetCurScene());
                Assert.False(ui.CheckUIShow(UI_SkinID.UI_Menu));
                // A heartbeat reply still queued when the sign-out closed the connections reaches
                // CommunicationCenter.UpdateHeartMsg, which looks the closed room connection up and throws (the code's way).
                Assert.DoesNotContain(TestGame.Errors, e => !e.StartsWith("KeyNotFoundException: The given key 'Room'"));
            }
        }

        // A buy on the recharge screen (the menu's pay button, then a package's buy button) hands the SDK an order for that
        // package and the player; nobody pays it, so the server credits nothing and no purchase result comes.
        [Fact]
        public void RechargeBuyStaysAnUnpaidOrder()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "paula");
                PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
                float diamonds = player.Diamond;
                TestGame.Click(menu.PayBtn);
                PayPanelProxy pay = TestGame.Opened<PayPanelProxy>(UI_SkinID.UI_PayPanel);
                // PendingOrders may already hold orders. Counting first lets Skip isolate the one
                // this click makes.
                int orders = GameInvoke.PendingOrders.Count;

                TestGame.Click(new PayPreView(pay.mView.gameObject.transform.Find("_payscorllView/_item1").gameObject)._BuyBtn);
                EngineHost.Frames(20);

                // Exactly one order per buy click.
                PayOrder order = Assert.Single(GameInvoke.PendingOrders.Skip(orders));
                // Package 1: product "2", 3000 fen, for this player's role.
                Assert.Equal(new object[] { "2", 3000, player.RoleId }, new object[] { order.ProductId, order.Price, order.RoleId });
                Assert.Equal(diamonds, player.Diamond);
                Assert.False(PayPopPanelProxy.Instance.mView.IsOpen());
                Assert.Empty(TestGame.Errors);
            }
        }
    }
}
