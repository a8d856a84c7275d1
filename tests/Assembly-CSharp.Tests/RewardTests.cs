using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class RewardTests
    {
        private static PsSimpleGoods Goods(string id, int count)
        {
            return new PsSimpleGoods { metaId = id, count = count };
        }

        private static void Missions(int dailyActivity, params PsMission[] missions)
        {
            GcMissionList list = new GcMissionList { dailyActivity = dailyActivity, rewardActivity = 0 };
            list.missions.AddRange(missions);
            TestGame.Reply((int)MsgIdDefine.GcMissionList, list);
        }

        // Third day of the week not signed (GcCheckData): only today's day signs in (CgCheckIn), its reward (1853)
        // shows in the goods popup; once signed, signing again is told. Daily tasks: a finished task is rewarded
        // through the server (1863), its rewards shown and the liveness raised.
        [Fact]
        public void SignInAndDailyTasksSendTheirRequestAndShowTheRewards()
        {
            TestGame.InMenu();
            TestGame.Reply((int)MsgIdDefine.GcCheckData, new GcCheckData { dayNum = 2, hasChecked = false });
            Missions(10, new PsMission { missionId = "1001", progress = 1, status = 1 }, new PsMission { missionId = "1002", progress = 1, status = 0 });
            SignInView sign = (SignInView)TestGame.Show<SignInProxy>(UI_SkinID.UI_SignIn).mView;
            SignItemView today = new SignItemView(sign._item2);
            Assert.Equal("宝箱钥匙 x 1", today._GoodName.text);
            Assert.True(today._today.activeSelf);
            Assert.True(new SignItemView(sign._item0)._Sign.activeSelf);

            TestGame.Click(today._bg.gameObject);
            TestGame.Reply((int)Actions.SignRwa, new GcCheckIn { rewards = { Goods("204001", 1) } });
            Assert.Equal(new List<string> { "宝箱钥匙X 1" }, TestGame.PopupGoods());
            TestGame.Reply((int)MsgIdDefine.GcCheckData, new GcCheckData { dayNum = 3, hasChecked = true });
            TestGame.Click(today._bg.gameObject);
            Assert.Equal("今日已签到", ((TipsView)TipsProxy.Instance.mView)._text.text);

            TestGame.Click(sign._TastBtn);
            EngineHost.Frames(5);
            TastPreView[] tasks = new TastPreView[2];
            int n = 0;
            foreach (ScriptViewSkin row in sign._TastBG.GetComponentsInChildren<ScriptViewSkin>())
            {
                if (row.gameObject != sign._TastBG)
                {
                    tasks[n++] = new TastPreView(row.gameObject);
                }
            }
            Assert.Equal("完成1场战斗", tasks[0]._tastDesLab.text);
            Assert.True(tasks[0]._GetAward.activeSelf);
            Assert.False(tasks[1]._GetAward.activeSelf);
            TestGame.Click(tasks[0]._GetAward);
            TestGame.Reply((int)Actions.GetDayHyd, new GcMissionReward { rewards = { Goods("202001", 500) }, dailyActivity = 30 });
            Assert.Equal(new List<string> { "金币X 500" }, TestGame.PopupGoods());
            Assert.Equal(30, GlobalMessageHandler.DayActivityData);
        }
    

        // Grow-up tab, first stage: "完成3场战斗" done (status 1) offers its reward, taken through the server (1863);
        // the mission update (status 2) marks it taken; an unfinished one shows its progress.
        [Fact]
        public void GrowUpMissionRewardIsTakenAndMarked()
        {
            TestGame.InMenu();
            Singleton<PlayerInfoManager>.Instance.Level = 1;
            Missions(0, new PsMission { missionId = "2002", progress = 3, status = 1 }, new PsMission { missionId = "2003", progress = 0, status = 0 });
            SignInView sign = (SignInView)TestGame.Show<SignInProxy>(UI_SkinID.UI_SignIn).mView;
            TestGame.Click(sign._GrowUpBtn);
            GrowUpMissionProPreView done = new GrowUpMissionProPreView(sign._GrowBG.transform.Find("_missionpre1").gameObject);
            GrowUpMissionProPreView next = new GrowUpMissionProPreView(sign._GrowBG.transform.Find("_missionpre2").gameObject);
            Assert.Equal("完成3场战斗", done._missdes.text);
            Assert.True(done._getbtn.activeSelf);
            Assert.False(next._getbtn.activeSelf);
            Assert.Equal("0", next._progress.text);
            Assert.Equal("1", next._progressall.text);

            TestGame.Click(done._getbtn);
            TestGame.Reply((int)Actions.GetDayHyd, new GcMissionReward { rewards = { Goods("202001", 300) } });
            Assert.Equal(new List<string> { "金币X 300" }, TestGame.PopupGoods());
            TestGame.Reply((int)MsgIdDefine.GcMissionUpdate, new GcMissionUpdate { upMissions = { new PsMission { missionId = "2002", progress = 3, status = 2 } } });
            Assert.True(done._haveget.activeSelf);
            Assert.False(done._getbtn.activeSelf);
        }
    }
}
