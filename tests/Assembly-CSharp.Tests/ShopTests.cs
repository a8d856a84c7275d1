using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class ShopTests
    {
        private static ShopProxy OpenShop()
        {
            TestGame.InMenu();
            GlobalBagManager.DressList = new List<PsDressInfo>();
            ShopProxy shop = TestGame.Show<ShopProxy>(UI_SkinID.UI_Shop);
            // the shop asks for the bag (1403); its reply unlocks the tabs
            TestGame.Reply(1404, new GcBagDressList());
            return shop;
        }

        // Wing tab, the diamond-priced "天使之翼" (100 diamonds): too few diamonds are refused with the recharge dialog;
        // with enough, the confirm sends the purchase and the reply (1604) puts it in the bag and in the "mine" list.
        [Fact]
        public void BuyingADressNeedsDiamondsAndTheBoughtDressShowsAsOwned()
        {
            ShopProxy shop = OpenShop();
            Singleton<PlayerInfoManager>.Instance.Diamond = 99;
            TestGame.Click(shop.mShopView.WingBtn);
            Assert.Equal("天使之翼", shop.mShopView._name.text);

            TestGame.Click(shop.mShopView._BuyBtn.gameObject);
            PopNotView pop = (PopNotView)PopNotProxy.Instance.mView;
            Assert.True(pop.IsOpen());
            Assert.Equal(TextData.NoRMB, pop._desLab.text);
            Assert.Equal(TextData.Recharge, pop._payLab.text);

            TestGame.Click(pop._waitBtn);
            Singleton<PlayerInfoManager>.Instance.Diamond = 100;
            TestGame.Click(shop.mShopView._BuyBtn.gameObject);
            Assert.StartsWith(TextData.RmbBuy.Replace("|", "100"), pop._desLab.text);
            TestGame.Click(pop._payBtn);
            Assert.False(pop.IsOpen());

            TestGame.Reply(1604, new GcDressBuy { info = new PsDressInfo { id = "9", dressId = "201002", level = 1 } });
            Assert.Contains(GlobalBagManager.DressList, d => d.dressId == "201002");
            Assert.True(PayPopPanelProxy.Instance.mView.IsOpen());

            TestGame.Click(shop.mShopView._myhave.gameObject);
            Transform first = shop.mView.gameObject.transform.Find("ScrollView/_wrap/_bag1/_item0");
            Assert.True(first.gameObject.activeSelf);
            Assert.Equal("天使之翼", first.Find("_name").GetComponent<UILabel>().text);
            Assert.Equal(TextData.ShopPreHaveThis, first.Find("_have").GetComponent<UISprite>().spriteName);
            Assert.False(first.parent.Find("_item1").gameObject.activeSelf);
        }
    

        // Owned fragment-bought "小丑蛇" with 5 of its fragments (1 per universal fragment): nothing picked is refused,
        // the picked fragments are sent for exchange and the reply (1610) shows the universal fragments got.
        [Fact]
        public void FragmentsOfOwnedDressesAreExchangedForUniversalFragments()
        {
            ShopProxy shop = OpenShop();
            GlobalBagManager.DressList.Add(new PsDressInfo { id = "7", dressId = "101007", level = 1 });
            GcBagList bag = new GcBagList();
            bag.goods.Add(new PsGoodsInfo { id = "1", goodsId = "131007", goodsCount = 5 });
            TestGame.Reply(1402, bag);

            TestGame.Click(shop.mShopView._AddallCanSpNum);
            Transform exchange = shop.mShopView._exchange.transform;
            Assert.True(exchange.gameObject.activeInHierarchy);
            Transform item = exchange.Find("_scrolllview/_item0");
            Assert.True(item.gameObject.activeSelf);
            Assert.Equal("小丑蛇碎片", item.Find("_name").GetComponent<UILabel>().text);
            Assert.Equal("5/1", item.Find("_num").GetComponent<UILabel>().text);
            Assert.False(exchange.Find("_scrolllview/_item1").gameObject.activeSelf);

            TestGame.Click(exchange.Find("_exchange").gameObject);
            Assert.Equal(TextData.NotExchangeSp, ((TipsView)TipsProxy.Instance.mView)._text.text);

            TestGame.Click(item.Find("_quntary").gameObject);
            Assert.Equal("5", exchange.Find("_num").GetComponent<UILabel>().text);
            TestGame.Click(exchange.Find("_exchange").gameObject);

            TestGame.Reply(1610, new GcItemUniversalChip { ret = 0 });
            Assert.False(exchange.gameObject.activeInHierarchy);
            Assert.True(PayPopPanelProxy.Instance.mView.IsOpen());
            Assert.Equal("300000|5", PayPopPanelProxy.Instance.GetPopGoods0.des);
        }
    }
}
