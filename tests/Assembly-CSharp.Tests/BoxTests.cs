using System.Collections.Generic;
using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class BoxTests
    {
        /// <summary>
        /// Arguments come in pairs of goods id and count, so an odd number of them throws at
        /// goods[i + 1]. Each call sends a whole bag list, so a later call repeats any goods that
        /// should stay, as the key call repeats the box.
        /// </summary>
        private static void Bag(params string[] goods)
        {
            GcBagList bag = new GcBagList();
            for (int i = 0; i < goods.Length; i += 2)
            {
                // The same string serves as both the entry id and the goodsId.
                bag.goods.Add(new PsGoodsInfo { id = goods[i], goodsId = goods[i], goodsCount = int.Parse(goods[i + 1]) });
            }
            // The reply is answered as if the server had sent it.
            TestGame.Reply(1402, bag);
        }

        // A gold box in the bag fills the first warehouse slot (the card slots stay locked without the cards); its info
        // asks for a key: without one the no-key popup comes, with one the box is opened (OpenBagBox), a second click
        // meanwhile is "busy", and the reward (1706: a common and a rare drop of the box's goods row) shows on the box
        // opening screen.
        [Fact]
        public void AWarehouseBoxOpensWithItsKeyAndShowsItsRewards()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "rex");
                GlobalMessageHandler.ChargeInfoInit = null;
                Bag("251001", "1");
                WareHouseBoxView house = (WareHouseBoxView)TestGame.Show<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox).mView;
                // WareHouseBoxPreView wraps a slot object so its name and box widgets can be read.
                WareHouseBoxPreView slot = new WareHouseBoxPreView(house._box0);
                Assert.Equal("金币宝箱", slot._name.text);
                Assert.False(new WareHouseBoxPreView(house._box1)._box.gameObject.activeSelf);
                Assert.Equal(TextData.WareHouseMonthVip, new WareHouseBoxPreView(house._box4)._name.text);

                TestGame.Click(slot._box.gameObject);
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_BoxInfo)));
                BoxInfoView info = (BoxInfoView)ui.GetUI(UI_SkinID.UI_BoxInfo).m_ViewBaseProxy.mView;
                Assert.Equal("金币宝箱", info._boxname.text);
                // With no key in the bag this reads 1/0; once key 204001 is added it reads 1/1.
                Assert.Equal("1/0", info._keynum.text);
                TestGame.Click(info._buybtn);
                // The info closes on the click even without a key; the no-key popup follows a
                // frame or more later.
                Assert.False(info.IsOpen());
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_PopNoKey)));

                Bag("251001", "1", "204001", "1");
                TestGame.Click(slot._box.gameObject);
                // One frame lets the reopened info redraw from the new bag.
                EngineHost.Frame();
                Assert.Equal("1/1", info._keynum.text);
                TestGame.Click(info._buybtn);
                // This second click comes before the open request is answered, so it only brings
                // the Busy toast.
                TestGame.Click(info._buybtn);
                Assert.Equal(TextData.Busy, ((TipsView)TipsProxy.Instance.mView)._text.text);

                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_OpenBox)));
                Assert.False(info.IsOpen());
                // Single proves the busy click sent no second open request.
                Assert.Equal("251001", ((CgBagBoxGoodsOpen)server.Received.Single(m => m.Id == (int)CommandDefine.CGBagBoxGoodsOpen).Message).goodsId);
                OpenBoxView open = (OpenBoxView)ui.GetUI(UI_SkinID.UI_OpenBox).m_ViewBaseProxy.mView;
                Assert.Equal("金币宝箱", open._name.text);
                // The reward items stay hidden until the opening plays; 45 frames are enough for
                // the first two to appear.
                Assert.False(open._item0.activeSelf);
                EngineHost.Frames(45);
                // Each drop is random, so either good of its row passes.
                Assert.Contains(new FirstGoodsPreView(open._item0)._des.text, new[] { "金币X 1", "水晶X 1" });
                Assert.Contains(new FirstGoodsPreView(open._item1)._des.text, new[] { "万能碎片X 1", "攻击符文X 1" });
                // Only two drops exist, so the third slot stays hidden.
                Assert.False(open._item2.activeSelf);
                TestGame.Click(open._bg.gameObject);
                Assert.False(open.IsOpen());
            }
        }

        // Weekly boxes (1704, the Box table's gold and crystal boxes, none opened yet): the gold box needs its price in
        // gold, then is drawn (OpenBox); after the ball runs, the reward (1706: a common and a rare drop of the box)
        // shows in the goods popup, and the boxes asked again count the one opened.
        [Fact]
        public void TheWeeklyGoldBoxIsDrawnForGoldAndShowsItsReward()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "sam");
                // 400 is below the gold box's price of 500, which the next lines show.
                Singleton<PlayerInfoManager>.Instance.Money = 400;
                EveryWeekBoxView week = (EveryWeekBoxView)TestGame.Show<EveryWeekBoxProxy>(UI_SkinID.UI_EveryWeekBox).mView;
                // RunUntil waits for the boxes' answer to fill the progress labels.
                Assert.True(TestGame.RunUntil(() => week._glodNum.text == TextData.DayProgress + "  0/3"));
                Assert.Equal("500", week._glodLab.text);
                Assert.Equal(TextData.WeekProgress + "  0/5", week._cryNum.text);
                Assert.Equal("50", week._CryLab.text);
                EngineHost.Frames(50);
                TipsView tips = (TipsView)TipsProxy.Instance.mView;

                TestGame.Click(week._goldBtn.gameObject);
                Assert.Equal(TextData.NoMoney, tips._text.text);

                // 600 covers the 500 price.
                Singleton<PlayerInfoManager>.Instance.Money = 600;
                TestGame.Click(week._goldBtn.gameObject);
                // This second click, made while the draw is pending, brings Busy.
                TestGame.Click(week._goldBtn.gameObject);
                Assert.Equal(TextData.Busy, tips._text.text);
                // With enough gold the price is taken from Money and the pay popup never opens.
                Assert.False(PayPopPanelProxy.Instance.mView.IsOpen());
                Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == (int)CommandDefine.CGLotteryBoxOpen)));
                // Box id "1" is the gold box.
                Assert.Equal("1", ((CgLotteryBoxOpen)server.Received.Single(m => m.Id == (int)CommandDefine.CGLotteryBoxOpen).Message).boxId);
                List<string> got = TestGame.PopupGoods();
                Assert.Equal(2, got.Count);
                Assert.Contains(got[0], new[] { "金币X 1", "水晶X 1" });
                Assert.Contains(got[1], new[] { "万能碎片X 1", "攻击符文X 1" });
                // Asking for the boxes again counts the draw: 0/3 becomes 1/3.
                Assert.True(TestGame.RunUntil(() => week._glodNum.text == TextData.DayProgress + "  1/3"));
            }
        }
    }
}
