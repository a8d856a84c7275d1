using System.Collections.Generic;
using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class RuneTests
    {
        // A new player's one draw is free; the next costs 500 gold (the server's records give the next free time):
        // too little gold is told, the draw is sent once (a second click meanwhile is "busy"), and the rune drawn
        // (1702, one of the Goods table's runes) is shown by the draw popup; the ten draw, free too, then shows its ten
        // runes, and the next costs 900 diamonds.
        [Fact]
        public void ARuneIsDrawnForGoldAndShownByTheDrawPopup()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "quin");
                // 100 gold is below the 500 the second draw costs.
                Singleton<PlayerInfoManager>.Instance.Money = 100;
                // Shown first so PopGetRuneProxy.Instance has a view to hold before any draw opens
                // it.
                TestGame.Show<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune, true);
                RuneCjView draw = (RuneCjView)TestGame.Show<RuneCjProxy>(UI_SkinID.UI_LuckyCJ).mView;
                TipsView tips = (TipsView)TipsProxy.Instance.mView;
                PopGetRuneView pop = (PopGetRuneView)PopGetRuneProxy.Instance.mView;
                Assert.Equal(TextData.Free, draw._oneMid.text);
                TestGame.Click(draw._OneBtn);
                Assert.True(TestGame.RunUntil(() => pop.IsOpen()));
                // 110 frames let the draw play out before its sure button is clicked.
                EngineHost.Frames(110);
                TestGame.Click(pop._sureBtn);
                // With the free draw used, the next one costs 500.
                Assert.Equal("500", draw._onelab.text);

                TestGame.Click(draw._OneBtn);
                Assert.Equal(TextData.NoMoney, tips._text.text);
                Singleton<PlayerInfoManager>.Instance.Money = 600;
                TestGame.Click(draw._OneBtn);
                // The second click comes before the reply, so it is told Busy and only one draw is
                // sent.
                TestGame.Click(draw._OneBtn);
                Assert.Equal(TextData.Busy, tips._text.text);

                Assert.True(TestGame.RunUntil(() => pop.IsOpen()));
                EngineHost.Frames(110);
                // The drawn rune is random, so any of the three names is accepted.
                Assert.Contains(pop._hightrankname.text, new[] { "攻击符文", "防御符文", "速度符文" });
                Assert.True(pop._hightrankname.gameObject.activeSelf);
                Assert.True(pop._sureBtn.activeSelf);
                TestGame.Click(pop._sureBtn);
                Assert.False(pop.IsOpen());

                // One frame for the ten draw's label to update.
                EngineHost.Frame();
                Assert.Equal(TextData.Free, draw._tenMid.text);
                TestGame.Click(draw._TenBtn);
                Assert.True(TestGame.RunUntil(() => pop.IsOpen()));
                EngineHost.Frames(300);
                Assert.Equal("再抽10次", pop._goonbtnLab.text);
                Assert.True(pop._item9.activeSelf);
                // lotteryId "2" is the ten draw.
                Assert.Equal("2", ((CgLotteryDraw)server.Received.Last(m => m.Id == (int)CommandDefine.CGLotteryDraw).Message).lotteryId);
                TestGame.Click(pop._sureBtn);
                Assert.False(draw._tenMid.gameObject.activeSelf);
                // With the free ten draw used, the next costs 900.
                Assert.Equal("900", draw._tenlab.text);
                Assert.Empty(TestGame.Errors);
            }
        }

        // The rune screen, opened from the menu of a player logged in to the stand-in.
        private static RuneView OpenRunes(StandInServer server, string userId)
        {
            MenuView menu = TestGame.EnterMenu(server, userId);
            TestGame.Click(menu.RuneBtn);
            return (RuneView)TestGame.Opened<RuneProxy>(UI_SkinID.UI_Rune).mView;
        }

        // Make tab, level-1 attack rune (made for 100 essence, broken down for 20): making two needs the essence, then
        // is sent and the made rune (1604) shows in the goods popup and both are counted in the bag; breaking one down
        // (1612) takes it out of the bag and shows the essence got.
        [Fact]
        public void RunesAreMadeWithEssenceAndBrokenDownForEssence()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                RuneView view = OpenRunes(server, "oda");
                TestGame.Click(view._makebtn);
                Transform made = view._makebg.transform.Find("_lItem0");
                Assert.Equal("攻击符文·1级", made.Find("_name").GetComponent<UILabel>().text);
                // No rune has been made yet.
                Assert.Equal("0", made.Find("_num").GetComponent<UILabel>().text);
                TestGame.Click(made.Find("_this").gameObject);
                RuneBuyOrSellView deal = (RuneBuyOrSellView)RuneBuyOrSellProxy.Instance.mView;
                Assert.True(deal.IsOpen());
                Assert.Equal("100", deal._buyValue.text);
                Assert.Equal("20", deal._sellValue.text);
                TestGame.Click(deal._add);
                // _add makes the count 2: 2 × 100 = 200 essence.
                Assert.Equal("200", deal._buyValue.text);

                // 150 is below the 200 needed.
                Singleton<PlayerInfoManager>.Instance.Essence = 150;
                TestGame.Click(deal._buy.gameObject);
                Assert.Equal(TextData.RuneNoEssence, ((TipsView)TipsProxy.Instance.mView)._text.text);
                // Exactly 200 is enough.
                Singleton<PlayerInfoManager>.Instance.Essence = 200;
                TestGame.Click(deal._buy.gameObject);
                Assert.True(TestGame.RunUntil(() => !deal.IsOpen()));
                Assert.Equal(new List<string> { "攻击符文·1级 X2" }, TestGame.PopupGoods());
                Assert.Equal("2", made.Find("_num").GetComponent<UILabel>().text);
                Assert.Equal(2, GlobalBagManager.BagRune.Count(r => r.goodsId == "401001"));

                TestGame.Click(made.Find("_this").gameObject);
                TestGame.Click(deal._sell.gameObject);
                // Breaking one down takes the bag from 2 runes to 1 and gives 20 essence.
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.BagRune.Count == 1));
                Assert.Equal("1", made.Find("_num").GetComponent<UILabel>().text);
                Assert.Equal(new List<string> { "精华X20" }, TestGame.PopupGoods());
                Assert.Empty(TestGame.Errors);
            }
        }

        // A new role's page 0 has the slot its level opens (slot 1), the others locked. A made attack rune goes into
        // slot 1 from the slot's candidates (its property named), and the changed page is sent when a slot is opened
        // (1614 keeps it); locked slot 2 opens for 1000 gold (1616); the page is renamed from the page list (1625). The
        // rune screen opened again (its bag and pages asked again) shows the page as it was left.
        [Fact]
        public void ARuneIsEquippedOnAPageASlotUnlockedAndThePageRenamed()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                RuneView view = OpenRunes(server, "pia");
                TestGame.Click(view._makebtn);
                TestGame.Click(view._makebg.transform.Find("_lItem0/_this").gameObject);
                // Exactly the 100 essence one rune costs.
                Singleton<PlayerInfoManager>.Instance.Essence = 100;
                TestGame.Click(((RuneBuyOrSellView)RuneBuyOrSellProxy.Instance.mView)._buy.gameObject);
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.BagRune.Count == 1));
                string rune = GlobalBagManager.BagRune[0].id;
                // The made rune's popup goods are read and not checked, so the popup is not
                // carried into what follows.
                TestGame.PopupGoods();
                TestGame.Click(view._gradricationbtn);

                FabricationView page = (FabricationView)FabricationProxy.Instance.mView;
                Assert.Equal("符文页1", page._RunePageName.text);
                // In this layout _blueitem2 is slot 1 and _blueitem0 is slot 2.
                RunePresView slot1 = new RunePresView(page._blueitem2);
                RunePresView slot2 = new RunePresView(page._blueitem0);
                // Slot 1 is open and empty: no rune and no lock.
                Assert.False(slot1._runespr.gameObject.activeSelf);
                Assert.False(slot1._close.gameObject.activeSelf);
                Assert.True(slot2._close.gameObject.activeSelf);

                TestGame.Click(slot1._bg);
                Assert.Equal("可镶嵌符文", page._changedes.text);
                RuneReplacePreView candidate = new RuneReplacePreView(page._chaitem0);
                Assert.Equal("攻击符文", candidate._runename.text);
                Assert.Equal("1", candidate._havenum.text);
                Assert.Equal("复活时间减少", candidate._gainname.text);
                TestGame.Click(candidate._bg);
                Assert.True(slot1._runespr.gameObject.activeSelf);
                Assert.Contains(rune, GlobalBagManager.DressingRuneList);

                TipsView tips = (TipsView)TipsProxy.Instance.mView;
                PopNotView pop = (PopNotView)PopNotProxy.Instance.mView;
                Singleton<PlayerInfoManager>.Instance.Money = 500;
                TestGame.Click(slot2._bg);
                // 500 gold is below the 1000 the unlock costs.
                Assert.Equal(TextData.NoMoney, tips._text.text);
                Singleton<PlayerInfoManager>.Instance.Money = 5000;
                TestGame.Click(slot2._bg);
                Assert.Equal("是否要以1000" + TextData.Glod + "解锁符文", pop._desLab.text);
                TestGame.Click(pop._payBtn);
                Assert.True(TestGame.RunUntil(() => !slot2._close.gameObject.activeSelf));
                // Page "0" keeps the rune in slot "1"; the newly opened slot "2" is empty.
                Assert.Equal(rune, GlobalBagManager.AllJsonRuneDic["0"].data["1"]);
                Assert.Equal(string.Empty, GlobalBagManager.AllJsonRuneDic["0"].data["2"]);

                TestGame.Click(page._RunePageBtn);
                RuneSelectItemView first = new RuneSelectItemView(page._RunePageSlectPanel.transform.Find("_item0").gameObject);
                Assert.Equal("符文页1", first._name.text);
                Assert.Equal("符文页未解锁,5级自动解锁", new RuneSelectItemView(page._RunePageSlectPanel.transform.Find("_item1").gameObject)._belockDes.text);
                // A name this long is refused with the RuneSignName tip and not sent.
                first._inputName.value = "进攻的符文页";
                first._inputName.Submit();
                Assert.Equal(TextData.RuneSignName, tips._text.text);
                first._inputName.value = "进攻";
                first._inputName.Submit();
                Assert.True(TestGame.RunUntil(() => first._name.text == "进攻"));
                Assert.Equal("进攻", page._RunePageName.text);

                TestGame.Click(view._exit);
                // (What the client holds is forgotten, so that what follows is the server's.)
                GlobalBagManager.MyRuneIDPos = "{\"0\":{\"name\":\"\",\"data\":{\"1\":\"\"}}}";
                GlobalBagManager.BagRune.Clear();
                // Opening the screen again asks the server for the bag and pages.
                TestGame.Show<RuneProxy>(UI_SkinID.UI_Rune);
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.AllJsonRuneDic["0"].name == "进攻"));
                Assert.Single(GlobalBagManager.BagRune);
                Assert.Equal(rune, GlobalBagManager.AllJsonRuneDic["0"].data["1"]);
                Assert.Empty(TestGame.Errors);
            }
        }
    }
}
