using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class BoxTests
    {
        private static GcBoxOpenReward Reward(params string[] goods)
        {
            GcBoxOpenReward reward = new GcBoxOpenReward();
            for (int i = 0; i < goods.Length; i += 2)
            {
                reward.rewards.Add(new PsSimpleGoods { metaId = goods[i], count = int.Parse(goods[i + 1]) });
            }
            return reward;
        }

        private static void Bag(params string[] goods)
        {
            GcBagList bag = new GcBagList();
            for (int i = 0; i < goods.Length; i += 2)
            {
                bag.goods.Add(new PsGoodsInfo { id = goods[i], goodsId = goods[i], goodsCount = int.Parse(goods[i + 1]) });
            }
            TestGame.Reply(1402, bag);
        }

        // A gold box in the bag fills the first warehouse slot (the card slots stay locked without the cards); its info
        // asks for a key: without one the no-key popup comes, with one the box is opened (OpenBagBox), a second click
        // meanwhile is "busy", and the reward (1706) shows on the box opening screen.
        [Fact]
        public void AWarehouseBoxOpensWithItsKeyAndShowsItsRewards()
        {
            TestGame.InMenu();
            GlobalMessageHandler.ChargeInfoInit = null;
            Bag("251001", "1");
            WareHouseBoxView house = (WareHouseBoxView)TestGame.Show<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox).mView;
            WareHouseBoxPreView slot = new WareHouseBoxPreView(house._box0);
            Assert.Equal("金币宝箱", slot._name.text);
            Assert.False(new WareHouseBoxPreView(house._box1)._box.gameObject.activeSelf);
            Assert.Equal(TextData.WareHouseMonthVip, new WareHouseBoxPreView(house._box4)._name.text);

            TestGame.Click(slot._box.gameObject);
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_BoxInfo)));
            BoxInfoView info = (BoxInfoView)ui.GetUI(UI_SkinID.UI_BoxInfo).m_ViewBaseProxy.mView;
            Assert.Equal("金币宝箱", info._boxname.text);
            Assert.Equal("1/0", info._keynum.text);
            TestGame.Click(info._buybtn);
            Assert.False(info.IsOpen());
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_PopNoKey)));

            Bag("251001", "1", "204001", "1");
            TestGame.Click(slot._box.gameObject);
            EngineHost.Frame();
            Assert.Equal("1/1", info._keynum.text);
            TestGame.Click(info._buybtn);
            TestGame.Click(info._buybtn);
            Assert.Equal(TextData.Busy, ((TipsView)TipsProxy.Instance.mView)._text.text);

            TestGame.Reply(1706, Reward("202001", "300", "300000", "2"));
            Assert.False(info.IsOpen());
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_OpenBox)));
            OpenBoxView open = (OpenBoxView)ui.GetUI(UI_SkinID.UI_OpenBox).m_ViewBaseProxy.mView;
            Assert.Equal("金币宝箱", open._name.text);
            Assert.False(open._item0.activeSelf);
            EngineHost.Frames(45);
            Assert.Equal("金币X 300", new FirstGoodsPreView(open._item0)._des.text);
            Assert.Equal("万能碎片X 2", new FirstGoodsPreView(open._item1)._des.text);
            Assert.False(open._item2.activeSelf);
            TestGame.Click(open._bg.gameObject);
            Assert.False(open.IsOpen());
        }

        // Weekly boxes (1704: gold opened once today, crystal five times this week): the gold box needs its price in
        // gold, then is drawn (OpenBox); after the ball runs, the reward (1706) shows in the goods popup.
        // The crystal box is done for the week.
        [Fact]
        public void TheWeeklyGoldBoxIsDrawnForGoldAndShowsItsReward()
        {
            TestGame.InMenu();
            Singleton<PlayerInfoManager>.Instance.Money = 400;
            EveryWeekBoxView week = (EveryWeekBoxView)TestGame.Show<EveryWeekBoxProxy>(UI_SkinID.UI_EveryWeekBox).mView;
            TestGame.Reply(1704, new GcLotteryBoxList { goldBox = new PsLotteryBox { boxId = "1", openNum = 1 }, crystalBox = new PsLotteryBox { boxId = "2", openNum = 5 } });
            Assert.Equal(TextData.DayProgress + "  1/3", week._glodNum.text);
            Assert.Equal("500", week._glodLab.text);
            Assert.Equal(TextData.WeekFinish, week._cryNum.text);
            EngineHost.Frames(50);
            TipsView tips = (TipsView)TipsProxy.Instance.mView;

            TestGame.Click(week._CryBtn.gameObject);
            Assert.Equal(TextData.EveryWeekTips, tips._text.text);
            TestGame.Click(week._goldBtn.gameObject);
            Assert.Equal(TextData.NoMoney, tips._text.text);

            Singleton<PlayerInfoManager>.Instance.Money = 600;
            TestGame.Click(week._goldBtn.gameObject);
            TestGame.Click(week._goldBtn.gameObject);
            Assert.Equal(TextData.Busy, tips._text.text);
            TestGame.Reply(1706, Reward("202003", "20"));
            Assert.False(PayPopPanelProxy.Instance.mView.IsOpen());
            EngineHost.Frames(140);
            Assert.Equal(new List<string> { "水晶X 20" }, TestGame.PopupGoods());
        }
    }
}
