using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class PayTests
    {
        /// <summary>
        /// Builds the recharge info with the given recharge ids counted as already bought. With no
        /// ids, every package is still a first purchase.
        /// </summary>
        private static GcRechargeInfo Recharged(params int[] ids)
        {
            GcRechargeInfo info = new GcRechargeInfo();
            info.rechargeId.AddRange(ids);
            return info;
        }

        /// <summary>
        /// Wraps the "_item&lt;index&gt;" row of the pay scroll view. The index is 0-based, so
        /// _item1 is the second package. The path must match the child names exactly as they stand.
        /// </summary>
        private static PayPreView Package(PayPanelProxy pay, int index)
        {
            return new PayPreView(pay.mView.gameObject.transform.Find("_payscorllView/_item" + index).gameObject);
        }

        // The recharge screen lists the charge table (price in yuan from fen, first-purchase bonus until bought once);
        // buying one hands the order to the platform's payment and nothing is credited until the server says paid; the
        // goods tab's crystal-priced box is offered for the crystals the player has.
        [Fact]
        public void RechargeListsItsPackagesAndABuyStaysUnpaid()
        {
            TestGame.InMenu();
            // Id 1 is bought, so package 0 drops its first-purchase label while package 1 keeps
            // it.
            TestGame.Reply((int)MsgIdDefine.GcRechargeInfo, Recharged(1));
            // Set before the panel opens so its label reads 5. The later checks rely on this value
            // staying 5 after the buy.
            Singleton<PlayerInfoManager>.Instance.Diamond = 5;
            PayPanelProxy pay = TestGame.Show<PayPanelProxy>(UI_SkinID.UI_PayPanel);

            // Price in fen is shown in yuan: 3000 fen for package 1 would read ¥30.
            Assert.Equal("60", Package(pay, 0)._getrmbLab.text);
            Assert.Equal("¥6", Package(pay, 0)._costrmbLab.text);
            Assert.False(Package(pay, 0)._goodsDes.gameObject.activeSelf);
            Assert.Equal("首次购买", Package(pay, 1)._goodsDes.text);
            Assert.Equal("送300", Package(pay, 1)._goodsgive.text);
            // _item2 is the last filled row; rows past the table stay hidden.
            Assert.True(Package(pay, 2).gameObject.activeSelf);
            Assert.False(Package(pay, 3).gameObject.activeSelf);

            // The buy stores the order in the static PayPanelProxy._PayData. The product id is a
            // string and the price is in fen.
            TestGame.Click(Package(pay, 1)._BuyBtn);
            Assert.Equal("2", PayPanelProxy._PayData.productid);
            Assert.Equal(3000, PayPanelProxy._PayData.price);
            Assert.True(PayPanelProxy._PayData.IsFirst);
            // The frames let any deferred work run. Diamonds still at 5 shows nothing is credited
            // without a GcRecharge.
            EngineHost.Frames(20);
            Assert.Equal(5, Singleton<PlayerInfoManager>.Instance.Diamond);
            Assert.Equal("5", ((PayPanelView)pay.mView)._diamondLab.text);
            Assert.False(PayPopPanelProxy.Instance.mView.IsOpen());

            TestGame.Click(((PayPanelView)pay.mView)._paygoodbtn.gameObject);
            // Set after the tab switch and before the buy click, so the confirmation quotes the
            // current crystal count.
            Singleton<PlayerInfoManager>.Instance.Crystal = 60;
            TestGame.Click(pay.mView.gameObject.transform.Find("_paygoodsv/_item2/_buy").gameObject);
            Assert.StartsWith("是否花费60水晶购买", ((PopNotView)PopNotProxy.Instance.mView)._desLab.text);
        }

        // When the server reports a recharge paid (GcRecharge), the result popup shows the diamonds and, for the first
        // purchase of that package, its first-purchase bonus; the package then offers only its usual bonus.
        [Fact]
        public void APaidRechargeShowsItsDiamondsAndFirstBonusInTheResultPopup()
        {
            TestGame.InMenu();
            // No recharges, so package 1 is still a first purchase when the paid reply arrives.
            TestGame.Reply((int)MsgIdDefine.GcRechargeInfo, Recharged());
            PayPanelProxy pay = TestGame.Show<PayPanelProxy>(UI_SkinID.UI_PayPanel);

            // errorCode here names the package paid for: 2 is the package at _item1, whose product
            // id is "2".
            TestGame.Reply((int)MsgIdDefine.GcRecharge, new GcRecharge { errorCode = 2 });
            Assert.True(PayPopPanelProxy.Instance.mView.IsOpen());
            // 300 diamonds plus the 300 first-purchase bonus, the same 300 its row offered.
            Assert.Equal(new List<string> { TextData.ChongZhiTips.Replace("{0}", "300"), TextData.ChongZhiFirstTips.Replace("{0}", "300") }, TestGame.PopupGoods());
            // After its first purchase the row switches to the usual bonus of 30.
            Assert.Equal("额外奖励", Package(pay, 1)._goodsDes.text);
            Assert.Equal("送30", Package(pay, 1)._goodsgive.text);

            // Closing the popup first lets the second GcRecharge open it again, so PopupGoods
            // reads only that result.
            TestGame.Click(((PayPopPanelView)PayPopPanelProxy.Instance.mView)._Btn1);
            EngineHost.Frames(10);
            TestGame.Reply((int)MsgIdDefine.GcRecharge, new GcRecharge { errorCode = 2 });
            // Second purchase: 300 plus the usual 30, and no first-purchase line.
            Assert.Equal(new List<string> { TextData.ChongZhiTips.Replace("{0}", "300"), TextData.ChongZhiMoreGetTips.Replace("{0}", "30") }, TestGame.PopupGoods());
        }

        // First charge: before any recharge its button leads to the recharge screen; once recharged it takes the
        // reward (GcRechargeGet), the popup lists the "firstRecharge" setting's goods and the panel closes.
        [Fact]
        public void FirstChargeRewardIsTakenOnceRecharged()
        {
            TestGame.InMenu();
            TestGame.Reply((int)MsgIdDefine.GcRechargeInfo, Recharged());
            FirstChargeProxy first = TestGame.Show<FirstChargeProxy>(UI_SkinID.UI_FirstChargeInfo);
            FirstChargeView view = (FirstChargeView)first.mView;
            Assert.Equal(TextData.FirstRecharge, view._chargelab.text);
            Assert.Equal("点券X 100", new FirstGoodsPreView(view._Item0)._des.text);
            TestGame.Click(view._ChagreBtn);
            Assert.True(TestGame.RunUntil(() => PayPanelProxy.Instance != null && PayPanelProxy.Instance.mView.IsOpen()));

            // The flag is set directly instead of by a server reply. Showing the proxy again
            // reuses the same view, which is why `view` is still checked.
            GlobalMessageHandler.ChargeInfoInit.rechargeFirst = 1;
            TestGame.Show<FirstChargeProxy>(UI_SkinID.UI_FirstChargeInfo);
            Assert.Equal(TextData.LingQu, view._chargelab.text);
            TestGame.Click(view._ChagreBtn);
            // errorCode 0 is the success that closes the panel and opens the goods popup.
            TestGame.Reply((int)MsgIdDefine.GcRechargeGet, new GcRechargeGet { errorCode = 0 });
            Assert.False(view.IsOpen());
            Assert.Equal(new List<string> { "点券X 100", "金币X 5000", "小丑蛇X 1", "宝箱钥匙X 2" }, TestGame.PopupGoods());
        }

        // Monthly card bought (ends in 20 days, today's reward not taken): taking it asks the server once (a second
        // click meanwhile is "busy"), a refusal is told, and the reply shows the card's daily reward.
        [Fact]
        public void MonthlyCardDailyRewardIsTaken()
        {
            TestGame.InMenu();
            GcRechargeInfo info = Recharged();
            // mNowTime is in milliseconds. 20 days = 20 × 24 × 3600 × 1000 = 1,728,000,000 ms,
            // kept in long arithmetic by 20L.
            info.monthEndTime = GameManager.mNowTime + 20L * 24 * 3600 * 1000;
            TestGame.Reply((int)MsgIdDefine.GcRechargeInfo, info);
            AllCardProxy cards = TestGame.Show<AllCardProxy>(UI_SkinID.UI_AllCard);
            AllCardView view = (AllCardView)cards.mView;
            TipsView tips = (TipsView)TipsProxy.Instance.mView;

            TestGame.Click(view._MonthMidBtn.gameObject);
            // A second click before any reply only shows the Busy tip.
            TestGame.Click(view._MonthMidBtn.gameObject);
            Assert.Equal(TextData.Busy, tips._text.text);
            // After a refusal the request is no longer pending, so the click below asks again.
            TestGame.Reply((int)MsgIdDefine.GcRechargeGet, new GcRechargeGet { errorCode = 1 });
            Assert.Equal(TextData.ReceiveRechargeError, tips._text.text);
            Assert.False(PayPopPanelProxy.Instance.mView.IsOpen());

            TestGame.Click(view._MonthMidBtn.gameObject);
            TestGame.Reply((int)MsgIdDefine.GcRechargeGet, new GcRechargeGet { errorCode = 0 });
            Assert.Equal(new List<string> { "点券X 10" }, TestGame.PopupGoods());
            Assert.True(view._MonthMidBtn.gameObject.activeSelf);
            Assert.False(view._MonthNoGet.activeSelf);
        }
    }
}
