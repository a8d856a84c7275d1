using System.Linq;
using com.tencent.ace.drabetra.snake;
using FrameBase;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class PlatformSdkTests
    {
        // Signing out of the SDK (the settings screen's "back to login" calls AndroidPlatform.Logout) is answered by the
        // SDK with "Logout" through GameManager.ReceiveAndroidFormMessage: the game goes back to the login scene and screen.
        [Fact]
        public void SdkSignOutReturnsToTheLoginScreen()
        {
            TestGame.Boot();
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Login)));
            ui.CloseUI(UI_SkinID.UI_Login);

            AndroidPlatform._intance.Logout();
            EngineHost.Frame();
            Assert.False(ui.CheckUIShow(UI_SkinID.UI_Login));

            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Login)));
            Assert.IsType<LoginScene>(SingletonExtendMono<GameSceneManager>.Instance.GetCurScene());
            Assert.Empty(TestGame.Errors);
        }

        // A payment, as the recharge screen makes it (PayPreProxy fills PayPanelProxy._PayData from the charge row, then
        // PayPanelProxy calls AndroidPlatform.Pay), reaches the SDK as an order for that product and player; nobody pays it,
        // so nothing is credited.
        [Fact]
        public void PaymentStaysUnpaid()
        {
            TestGame.Boot();
            PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
            player.RoleId = "pay-role-1";
            player.Diamond = 30;
            PayData payData = new PayData { productid = "2", productname = "充值300点券", productDes = "充值300点券,首次购买赠送300点券", price = 3000, IsFirst = true };
            int orders = GameInvoke.PendingOrders.Count;

            AndroidPlatform._intance.Pay(payData, (int)player.Diamond, GameConfig.serverID, "官方服务器", player.RoleId, player.Name, player.Level, player.Vip);
            EngineHost.Frames(5);

            PayOrder order = Assert.Single(GameInvoke.PendingOrders.Skip(orders));
            Assert.Equal(new object[] { "2", 3000, "pay-role-1" }, new object[] { order.ProductId, order.Price, order.RoleId });
            Assert.Equal(30f, player.Diamond);
            Assert.Empty(TestGame.Errors);
        }
    }
}
