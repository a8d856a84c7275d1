using System.Collections.Generic;
using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class RewardTests
    {
        // The goods popup's button, as the player takes what it shows.
        private static void ClosePopup()
        {
            PayPopPanelView pop = (PayPopPanelView)PayPopPanelProxy.Instance.mView;
            TestGame.Click(pop._Btn1);
            Assert.True(TestGame.RunUntil(() => !pop.IsOpen()));
        }

        /// <summary>
        /// Sends a GcMissionList as though it came from the server, with rewardActivity 0. Status 0
        /// is unfinished, 1 finished and not taken, 2 taken.
        /// </summary>
        private static void Missions(int dailyActivity, params PsMission[] missions)
        {
            GcMissionList list = new GcMissionList { dailyActivity = dailyActivity, rewardActivity = 0 };
            list.missions.AddRange(missions);
            TestGame.Reply((int)MsgIdDefine.GcMissionList, list);
        }

        // First day of the week not signed (the server's GcCheckData after login): only today's day signs in
        // (CgCheckIn), its reward (1853, the CheckIn table's first day) shows in the goods popup; once signed, signing
        // again is told. Daily tasks: a finished task is rewarded through the server (1863, the Mission table's
        // rewards), its rewards shown and the liveness raised by the task's; the liveness box it reaches is then taken
        // (the liveness table's first box) and its own reward shown.
        [Fact]
        public void SignInAndDailyTasksSendTheirRequestAndShowTheRewards()
        {
            // Reset first, so the unsigned, nothing-taken start the assertions expect does not
            // depend on earlier tests.
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "tia");
                // Task 1001 is finished and 1002 is not; liveness starts at 0.
                Missions(0, new PsMission { missionId = "1001", progress = 1, status = 1 }, new PsMission { missionId = "1002", progress = 1, status = 0 });
                SignInView sign = (SignInView)TestGame.Show<SignInProxy>(UI_SkinID.UI_SignIn).mView;
                // Item 0 is the week's first day, which is today.
                SignItemView today = new SignItemView(sign._item0);
                Assert.Equal("金币 x 1000", today._GoodName.text);
                Assert.True(today._today.activeSelf);
                Assert.False(new SignItemView(sign._item1)._today.activeSelf);

                TestGame.Click(today._bg.gameObject);
                // The popup's text ("X 1000") is formatted differently from the sign item's label
                // ("x 1000").
                Assert.Equal(new List<string> { "金币X 1000" }, TestGame.PopupGoods());
                Assert.True(today._Sign.activeSelf);
                ClosePopup();
                // A second click on the signed day gives a tip instead of signing again.
                TestGame.Click(today._bg.gameObject);
                Assert.Equal("今日已签到", ((TipsView)TipsProxy.Instance.mView)._text.text);

                TestGame.Click(sign._TastBtn);
                // Five frames are given for the task rows to be built.
                EngineHost.Frames(5);
                TastPreView[] tasks = new TastPreView[2];
                int n = 0;
                foreach (ScriptViewSkin row in sign._TastBG.GetComponentsInChildren<ScriptViewSkin>())
                {
                    // GetComponentsInChildren also returns the component on _TastBG itself, which
                    // is skipped. The array holds exactly the two task rows, in order.
                    if (row.gameObject != sign._TastBG)
                    {
                        tasks[n++] = new TastPreView(row.gameObject);
                    }
                }
                Assert.Equal("完成1场战斗", tasks[0]._tastDesLab.text);
                Assert.True(tasks[0]._GetAward.activeSelf);
                Assert.False(tasks[1]._GetAward.activeSelf);
                TestGame.Click(tasks[0]._GetAward);
                Assert.Equal(new List<string> { "金币X 500" }, TestGame.PopupGoods());
                // Liveness goes from 0 to 20, the amount task 1001 gives.
                Assert.Equal(20, GlobalMessageHandler.DayActivityData);
                ClosePopup();

                // Once taken, the task no longer offers its reward.
                Assert.False(tasks[0]._GetAward.activeSelf);

                // 20 liveness reaches the first box.
                TestGame.Click(new QuesyView(sign._TastBG)._HydBox1.gameObject);
                Assert.Equal(new List<string> { "金币X 500" }, TestGame.PopupGoods());
                // Taking the box raises RewardActivityData to 20.
                Assert.Equal(20, GlobalMessageHandler.RewardActivityData);
                Assert.Empty(TestGame.Errors);
            }
        }

        // Grow-up tab, first stage: "完成3场战斗" done (status 1) offers its reward, taken through the server (1863, the
        // Mission table's rewards); the server's mission update (status 2) marks it taken; an unfinished one shows its
        // progress.
        [Fact]
        public void GrowUpMissionRewardIsTakenAndMarked()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "uma");
                // 2002 is finished and not taken; 2003 has no progress.
                Missions(0, new PsMission { missionId = "2002", progress = 3, status = 1 }, new PsMission { missionId = "2003", progress = 0, status = 0 });
                SignInView sign = (SignInView)TestGame.Show<SignInProxy>(UI_SkinID.UI_SignIn).mView;
                TestGame.Click(sign._GrowUpBtn);
                EngineHost.Frames(5);
                GrowUpMissionProPreView done = new GrowUpMissionProPreView(sign._GrowBG.transform.Find("_missionpre1").gameObject);
                GrowUpMissionProPreView next = new GrowUpMissionProPreView(sign._GrowBG.transform.Find("_missionpre2").gameObject);
                Assert.Equal("完成3场战斗", done._missdes.text);
                Assert.True(done._getbtn.activeSelf);
                Assert.False(next._getbtn.activeSelf);
                // Unfinished rows show progress against the target: 0 of 1.
                Assert.Equal("0", next._progress.text);
                Assert.Equal("1", next._progressall.text);

                TestGame.Click(done._getbtn);
                Assert.Equal(new List<string> { "金币X 300" }, TestGame.PopupGoods());
                // The server's status 2 swaps the get button for the taken mark.
                Assert.True(done._haveget.activeSelf);
                Assert.False(done._getbtn.activeSelf);
            }
        }

        // A new player has logged in one day, nothing taken (GcLoginReward after the login): the menu's login-days
        // button opens the days, day 2 is not reached; day 1 is taken (1149), its gold shows in the goods popup and the
        // day reads taken; days 5 and 6 show their pictures.
        [Fact]
        public void LoginDayRewardsAreTakenInOrder()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                // EnterMenu returns the menu view; its LoginDay button opens the days.
                TestGame.Click(TestGame.EnterMenu(server, "lia").LoginDay);
                LoginMoreDayView days = (LoginMoreDayView)TestGame.Opened<LoginMoreDayProxy>(UI_SkinID.UI_LoginMordDay).mView;
                EngineHost.Frames(5);
                // LoginTimes comes from the GcLoginReward sent after login: one day.
                Assert.Equal(1, GlobalMessageHandler.LoginTimes);
                TestGame.Click(days._item1);
                // Day 2 is beyond the days logged in, so it has no get button.
                Assert.False(days._GetBtn.gameObject.activeSelf);

                TestGame.Click(days._item0);
                Assert.Equal("领取奖励", days._GetBtnLab.text);
                TestGame.Click(days._GetBtn.gameObject);
                Assert.Equal(new List<string> { "金币X 1000" }, TestGame.PopupGoods());
                // GetTimes counts the days taken.
                Assert.Equal(1, GlobalMessageHandler.GetTimes);
                Assert.Equal("已领取", days._GetBtnLab.text);

                // Items are zero-based: _item4 is day 5, _item5 day 6.
                TestGame.Click(days._item4);
                Assert.Equal("dl_tiyanjuan", days._SingleSpr.mainTexture.name);
                TestGame.Click(days._item5);
                Assert.Equal("Q_Effect060_2", days._SingleSpr.mainTexture.name);
            }
        }

        // The Activity table's activity (GcActivityList after the login) gets a button and its missions rows: the done
        // one offers its reward, taken through the server (1863) and shown in the goods popup; the other shows its
        // progress.
        [Fact]
        public void ActivityMissionRewardIsTaken()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                // Cleared before login, so Single proves the login's GcActivityList gave exactly
                // one activity.
                GlobalMessageHandler.ActivityList.Clear();
                TestGame.EnterMenu(server, "vic");
                Assert.Equal("1", GlobalMessageHandler.ActivityList.Single().activityId);
                // 3001 is finished; 3002 is at progress 1, shown below as (1/3).
                Missions(0, new PsMission { missionId = "3001", progress = 5, status = 1 }, new PsMission { missionId = "3002", progress = 1, status = 0 });
                ActivityPanelView panel = TestGame.Show<ActivityPanelProxy>(UI_SkinID.UI_Activity).mActivityPanelView;
                Assert.Equal("开服活动", panel._LabTitle.text);
                Assert.Equal("开服活动", panel._btngrid.GetComponentInChildren<UILabel>().text);
                ActivityMissonPreView done = new ActivityMissonPreView(panel._missongrid.transform.GetChild(0).gameObject);
                ActivityMissonPreView next = new ActivityMissonPreView(panel._missongrid.transform.GetChild(1).gameObject);
                Assert.True(done._getbtn.activeSelf);
                Assert.Equal("活动期间登录3天(1/3)", next._des.text);

                TestGame.Click(done._getbtn);
                Assert.Equal(new List<string> { "金币X 2000" }, TestGame.PopupGoods());
                // _okbtn marks the reward as taken.
                Assert.True(done._okbtn.activeSelf);
            }
        }

        // The questionnaire asks each QuestBook question (single choice, then multiple), refuses to go on without an
        // answer, ends with the free text, sends the answers (CgQuestionnaire: question number and picked options)
        // and gives the "initDati" reward.
        [Fact]
        public void QuestionnaireIsAnsweredSentAndRewarded()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "mia");
                // Cleared after login, so the later true can only come from sending the answers.
                GlobalMessageHandler.HaveQues = false;
                QuestionView ques = (QuestionView)TestGame.Show<QuestionProxy>(UI_SkinID.UI_Question).mView;
                Assert.Equal("你最喜欢的模式是？", ques._quesdes.text);
                QuestionOptionPreView first = new QuestionOptionPreView(ques._item0);
                Assert.Equal("团战", first._text.text);
                // The first question has fewer than five options, so _item4 is hidden.
                Assert.False(ques._item4.activeSelf);
                TestGame.Click(ques._goon);
                // Going on without a choice gives this tip and stays on the question.
                Assert.Equal("您还没有选择哦", ((TipsView)TipsProxy.Instance.mView)._text.text);

                TestGame.Click(first._this);
                TestGame.Click(ques._goon);
                Assert.Equal("你希望增加哪些内容？", ques._quesdes.text);
                TestGame.Click(new QuestionOptionPreView(ques._item1)._this);
                TestGame.Click(new QuestionOptionPreView(ques._item2)._this);
                TestGame.Click(ques._goon);
                // Past the last choice question, the free-text input appears.
                Assert.True(ques._input.gameObject.activeSelf);
                ques._input.value = "很好玩";
                TestGame.Click(ques._goon);
                Assert.Equal("感谢您的答卷", ques._quesdes.text);
                Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == (int)CommandDefine.CGQuestionnaire)));
                // The sent content carries every answer, with the free text at the end.
                Assert.Equal("10,212,3很好玩", ((CgQuestionnaire)server.Received.Last(m => m.Id == (int)CommandDefine.CGQuestionnaire).Message).content);
                Assert.True(GlobalMessageHandler.HaveQues);
                Assert.True(ques._ok.activeSelf);

                TestGame.Click(ques._ok);
                Assert.False(ques.IsOpen());
                // The reward shows only after _ok closes the questionnaire.
                Assert.Equal(new List<string> { "点券X 20", "金币X 1000" }, TestGame.PopupGoods());
            }
        }

        // The exchange code screen (nothing in the game opens UI_Code: opened here as the menu opens its screens)
        // sends a typed code (CgCode); the server's verdict (GcCode) is told: a used code, or the code service
        // unreachable.
        [Fact]
        public void ExchangeCodeIsSentAndTheVerdictTold()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "noah");
                ExchangeCodeView code = (ExchangeCodeView)TestGame.Show<ExchangeCodeProxy>(UI_SkinID.UI_Code).mView;
                TipsView tips = (TipsView)TipsProxy.Instance.mView;
                code._input.value = "SNAKE2024";
                TestGame.Click(code._button);
                // The first verdict answers the CgCode that was sent; it comes later, so the test
                // waits for it.
                Assert.True(TestGame.RunUntil(() => tips._text.text == "验证码已失效或已使用"));
                Assert.Equal("SNAKE2024", ((CgCode)server.Received.Last(m => m.Id == (int)CommandDefine.CGCode).Message).code);
                // A GcCode pushed unasked with result 0 gives the unreachable-service tip.
                server.Push((int)MsgIdDefine.GcCode, new GcCode { result = 0 });
                Assert.True(TestGame.RunUntil(() => tips._text.text == "没有连上兑换服务器"));
            }
        }

        // Pressing a reward's icon shows its tip (name, description, how many are owned) until released; a skin
        // bought in the shop (1604) comes up in the won-dress popup, whose "use" puts it on (the server keeps it worn, 1606).
        [Fact]
        public void RewardPopupsShowAnItemTipAndAWonSkin()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "wes");
                // The tip's owned count comes from this value: 35 diamonds reads "35".
                Singleton<PlayerInfoManager>.Instance.Diamond = 35;
                FirstChargeView first = (FirstChargeView)TestGame.Show<FirstChargeProxy>(UI_SkinID.UI_FirstChargeInfo).mView;
                GoodShowView tip = (GoodShowView)GoodShowProxy.Instance.mView;
                GameObject icon = new FirstGoodsPreView(first._Item0)._icon.gameObject;
                // onPress is called directly with true for pressed and false for released.
                UIEventListener.Get(icon).onPress(icon, true);
                Assert.True(tip.IsOpen());
                Assert.Equal("点券", tip._name.text);
                Assert.Equal("35", tip._Num.text);
                UIEventListener.Get(icon).onPress(icon, false);
                Assert.False(tip.IsOpen());

                // Emptied so the bought skin is not already owned.
                GlobalBagManager.DressList = new List<PsDressInfo>();
                ShopProxy shop = TestGame.Show<ShopProxy>(UI_SkinID.UI_Shop);
                // The shop has to fill its item before the buy button is clicked.
                Assert.True(TestGame.RunUntil(() => !string.IsNullOrEmpty(shop.mShopView._name.text)));
                TestGame.Click(shop.mShopView._BuyBtn.gameObject);
                // Buying needs the pay confirmation in PopNot.
                TestGame.Click(((PopNotView)PopNotProxy.Instance.mView)._payBtn);
                PopShopView won = (PopShopView)PopShopProxy.Instance.mView;
                Assert.True(TestGame.RunUntil(() => won.IsOpen()));
                Assert.Equal("经典蛇", won._name.text);
                Assert.Equal(TextData.PopShopGetFirst, won._Des.text);
                TestGame.Click(won._TwoCDBtn);
                Assert.False(won.IsOpen());
                // The worn state (dressing 1) arrives from the server after "use", so the test
                // waits for it.
                Assert.True(TestGame.RunUntil(() => GlobalBagManager.DressList.Exists(d => d.dressId == "101001" && d.dressing == 1)));
            }
        }

        // A level up (GcLevelReward) reveals the new level's reward box over the menu: the levels before and after
        // and the Level table's reward; taking it sends the box to the menu and closes the reveal.
        [Fact]
        public void ALevelUpRevealsItsRewardBox()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "olga");
                server.Push((int)MsgIdDefine.GcLevelReward, new GcLevelReward { level = 2 });
                // The proxy's Instance can be null until the popup first opens, so both are
                // checked.
                Assert.True(TestGame.RunUntil(() => PopGoodsShowProxy.Instance != null && PopGoodsShowProxy.Instance.mView.IsOpen()));
                PopGoodsShowView box = (PopGoodsShowView)PopGoodsShowProxy.Instance.mView;
                // Level 2 is pushed, so the level before reads 1.
                Assert.Equal("1", box._BeforeLV.text);
                Assert.Equal("2", box._NowLV.text);
                Assert.Equal("金币", box._BoxName.text);
                // The sure button shows some time after the reveal opens.
                Assert.True(TestGame.RunUntil(() => box._SureBtn.activeSelf));

                TestGame.Click(box._SureBtn);
                Assert.True(TestGame.RunUntil(() => !box.IsOpen()));
            }
        }
    }
}
