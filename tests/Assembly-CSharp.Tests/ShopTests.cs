using System.Collections.Generic;
using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class ShopTests
    {
        // Logged in, the shop as the menu opens it; it asks for the bag (1403) and the server's answer unlocks the tabs.
        private static ShopProxy OpenShop(StandInServer server)
        {
            // DressList is static and outlives Reset, so it is emptied here; a dress in it
            // afterwards came from the server's answer.
            GlobalBagManager.DressList = new List<PsDressInfo>();
            ShopProxy shop = TestGame.Show<ShopProxy>(UI_SkinID.UI_Shop);
            Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == (int)MessageHead.CG_BAG_DRESSLIST)));
            // The item name is filled only after the server's bag answer has unlocked the tabs.
            Assert.True(TestGame.RunUntil(() => !string.IsNullOrEmpty(shop.mShopView._name.text)));
            return shop;
        }

        private static T Sent<T>(StandInServer server, int id)
        {
            Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == id)));
            // Last, because the shop can be opened more than once and earlier messages of the same
            // id stay in Received.
            return (T)server.Received.Last(m => m.Id == id).Message;
        }

        // Wing tab, the diamond-priced "天使之翼" (100 diamonds): too few diamonds are refused with the recharge dialog;
        // with enough, the confirm sends the purchase (CgDressBuy) and the reply (1604) puts it in the bag and in the
        // "mine" list. The shop's exit takes the wing's preview (the snake wearing it) away; the shop opened again asks
        // for the bag again, and the dress is still the player's, as the server keeps it.
        [Fact]
        public void BuyingADressNeedsDiamondsAndTheBoughtDressShowsAsOwned()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "kate");
                ShopProxy shop = OpenShop(server);
                // 99 is one diamond short of the 100-diamond price.
                Singleton<PlayerInfoManager>.Instance.Diamond = 99;
                TestGame.Click(shop.mShopView.WingBtn);
                Assert.Equal("天使之翼", shop.mShopView._name.text);

                TestGame.Click(shop.mShopView._BuyBtn.gameObject);
                PopNotView pop = (PopNotView)PopNotProxy.Instance.mView;
                Assert.True(pop.IsOpen());
                Assert.Equal(TextData.NoRMB, pop._desLab.text);
                Assert.Equal(TextData.Recharge, pop._payLab.text);

                // The wait button closes the dialog without going to recharge.
                TestGame.Click(pop._waitBtn);
                Singleton<PlayerInfoManager>.Instance.Diamond = 100;
                TestGame.Click(shop.mShopView._BuyBtn.gameObject);
                // RmbBuy holds "|" where the price goes; StartsWith because the text goes on after
                // it.
                Assert.StartsWith(TextData.RmbBuy.Replace("|", "100"), pop._desLab.text);
                TestGame.Click(pop._payBtn);
                Assert.False(pop.IsOpen());
                CgDressBuy buy = Sent<CgDressBuy>(server, (int)CommandDefine.CGDressBuy);
                Assert.Equal("201002", buy.dressMetaId);

                // The purchase reply arrives on the server's thread, so this waits for it.
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.DressList.Any(d => d.dressId == "201002")));
                Assert.True(PayPopPanelProxy.Instance.mView.IsOpen());

                TestGame.Click(shop.mShopView._myhave.gameObject);
                Transform first = shop.mView.gameObject.transform.Find("ScrollView/_wrap/_bag1/_item0");
                Assert.True(first.gameObject.activeSelf);
                Assert.Equal("天使之翼", first.Find("_name").GetComponent<UILabel>().text);
                Assert.Equal(TextData.ShopPreHaveThis, first.Find("_have").GetComponent<UISprite>().spriteName);
                // Only one dress is owned, so the second cell stays hidden.
                Assert.False(first.parent.Find("_item1").gameObject.activeSelf);

                // the exit, live a second after the shop shows, takes the preview snake and its wings away
                EngineHost.Frames(50);
                // Clicked only after 50 frames, when the exit is live.
                TestGame.Click(shop.mShopView.ExitShopBtn);
                Assert.False(UIManager.Instance.CheckUIShow(UI_SkinID.UI_Shop));
                // OpenShop empties DressList again, so the dress found next must come from the
                // server's new bag answer.
                OpenShop(server);
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.DressList.Any(d => d.dressId == "201002")));
                Assert.Empty(TestGame.Errors);
            }
        }

        // Owned fragment-bought "小丑蛇" with 5 of its fragments (1 per universal fragment): nothing picked is refused,
        // the picked fragments are sent for exchange and the reply (1610) shows the universal fragments got; with no
        // fragments left in the bag the exchange opens empty.
        [Fact]
        public void FragmentsOfOwnedDressesAreExchangedForUniversalFragments()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "liam");
                ShopProxy shop = OpenShop(server);
                // Owned on the client only: the dress is added to the list here, not sent by the
                // server.
                GlobalBagManager.DressList.Add(new PsDressInfo { id = "7", dressId = "101007", level = 1 });
                GcBagList bag = new GcBagList();
                bag.goods.Add(new PsGoodsInfo { id = "1", goodsId = "131007", goodsCount = 5 });
                server.Push(1402, bag);
                // BagSp counts the fragment goods; the five fragments make a single entry.
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.BagSp.Count == 1));

                TestGame.Click(shop.mShopView._AddallCanSpNum);
                Transform exchange = shop.mShopView._exchange.transform;
                Assert.True(exchange.gameObject.activeInHierarchy);
                Transform item = exchange.Find("_scrolllview/_item0");
                Assert.True(item.gameObject.activeSelf);
                Assert.Equal("小丑蛇碎片", item.Find("_name").GetComponent<UILabel>().text);
                // "5/1": five held, one needed per universal fragment.
                Assert.Equal("5/1", item.Find("_num").GetComponent<UILabel>().text);
                Assert.False(exchange.Find("_scrolllview/_item1").gameObject.activeSelf);

                TestGame.Click(exchange.Find("_exchange").gameObject);
                // With nothing picked the exchange shows a tip and sends nothing.
                Assert.Equal(TextData.NotExchangeSp, ((TipsView)TipsProxy.Instance.mView)._text.text);

                TestGame.Click(item.Find("_quntary").gameObject);
                // Picking the item takes all five of its fragments.
                Assert.Equal("5", exchange.Find("_num").GetComponent<UILabel>().text);
                TestGame.Click(exchange.Find("_exchange").gameObject);
                Assert.Equal(new List<string> { "131007" }, Sent<CgItemUniversalChip>(server, (int)CommandDefine.CGItemUniversalChip).itemId);

                Assert.True(TestGame.RunUntil(() => !exchange.gameObject.activeInHierarchy));
                Assert.True(PayPopPanelProxy.Instance.mView.IsOpen());
                // The popup's first entry is "id|count", here five universal fragments for five
                // fragments.
                Assert.Equal("300000|5", PayPopPanelProxy.Instance.GetPopGoods0.des);

                // (the bag the server sends next, the fragments gone)
                server.Push(1402, new GcBagList());
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.BagSp.Count == 0));
                TestGame.Click(shop.mShopView._AddallCanSpNum);
                Assert.True(exchange.gameObject.activeInHierarchy);
                // An empty bag leaves the exchange open with no cells shown.
                Assert.False(item.gameObject.activeSelf);
            }
        }
    }
}
