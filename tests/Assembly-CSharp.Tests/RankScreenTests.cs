using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The rank lists.
    public class RankScreenTests
    {
        /// <summary>
        /// Builds a GcRankGet reply: own info "Me" (1500) at selfRank, and one member per name
        /// scored 2500 less 1000 per place, e.g. Ann 2500, Ben 1500, Cid 500.
        /// </summary>
        private static GcRankGet Ranks(int selfRank, params string[] names)
        {
            GcRankGet list = new GcRankGet { selfRank = selfRank, selfInfo = new PsRoleRankInfo { roleId = "r1", name = "Me", face = string.Empty, score = 1500 } };
            for (int i = 0; i < names.Length; i++)
            {
                list.members.Add(new PsRoleRankInfo { roleId = "p" + i, name = names[i], face = string.Empty, score = 2500 - i * 1000 });
            }
            return list;
        }

        // The rank list shows the ranks it got: one row each (medals for the first three, the rest hidden) and the
        // player's own place; the day and all-time ladders show grades, the flower list plain counts, and a list the player is
        // not in says so.
        [Fact]
        public void RankListShowsTheRanksItGot()
        {
            MenuView menu = TestGame.EnterMenu();
            TestGame.Click(menu.RankBtn.gameObject);
            RankPanelView rank = (RankPanelView)TestGame.Opened<RankPanelProxy>(UI_SkinID.UI_RankList).mView;
            Transform rows = rank._scroll.transform.Find("_wrap");
            Transform self = rank._scroll.transform.Find("_item");

            // This reply answers the tab shown on opening, before any tab is clicked; Ann's 2500
            // reads 黄金 there.
            TestGame.Reply(1302, Ranks(4, "Ann"));
            Assert.Equal("黄金", rows.Find("_item0/_dwname").GetComponent<UILabel>().text);
            TestGame.Click(rank.HistoryBtn.gameObject);
            TestGame.Reply(1302, Ranks(4, "Ann", "Ben", "Cid"));
            Assert.Equal("Ann", rows.Find("_item0/_name").GetComponent<UILabel>().text);
            Assert.Equal("3", rows.Find("_item2/_rank").GetComponent<UILabel>().text);
            Assert.Equal(TextData.RankNumTwospr, rows.Find("_item1/_noRank").GetComponent<UISprite>().spriteName);
            // Three members fill rows 0 to 2, so row 3 is hidden rather than left showing older
            // text.
            Assert.False(rows.Find("_item3").gameObject.activeSelf);
            Assert.Equal("黄金", rows.Find("_item0/_dwname").GetComponent<UILabel>().text);
            // Ben's 1500 gets a different grade from Ann's 2500, so grades follow each row's own
            // score.
            Assert.Equal("白银", rows.Find("_item1/_dwname").GetComponent<UILabel>().text);
            Assert.Equal("4", self.Find("_rank").GetComponent<UILabel>().text);

            TestGame.Click(rank.PopolarBtn.gameObject);
            // A selfRank of -1 means the player is not in this list.
            TestGame.Reply(1302, Ranks(-1, "Dee"));
            Assert.Equal("Dee", rows.Find("_item0/_name").GetComponent<UILabel>().text);
            Assert.False(rows.Find("_item1").gameObject.activeSelf);
            Assert.True(rows.Find("_item0/_allscore").gameObject.activeSelf);
            Assert.False(rows.Find("_item0/_dwname").gameObject.activeSelf);
            // The flower list shows the raw score (2500) where the ladders show a grade.
            Assert.Equal("2500", rows.Find("_item0/_allscore").GetComponent<UILabel>().text);
            Assert.Equal(TextData.RankNoRankLab, self.Find("_rank").GetComponent<UILabel>().text);

            TestGame.Click(rank.RuneBtn.gameObject);
            // An empty list with no own rank still fills the player's row: no rank, and NoMsg for
            // the score.
            TestGame.Reply(1302, Ranks(-1));
            Assert.Equal(TextData.RankNoRankLab, self.Find("_rank").GetComponent<UILabel>().text);
            Assert.Equal(TextData.NoMsg, self.Find("_allscore").GetComponent<UILabel>().text);
        }

        // The all-time ladder of a player not ranked in it (no own info) is asked again each time its tab is shown,
        // and its answer replaces the rows instead of being added after them.
        [Fact]
        public void AllTimeLadderAskedAgainIsNotListedTwice()
        {
            MenuView menu = TestGame.EnterMenu();
            TestGame.Click(menu.RankBtn.gameObject);
            RankPanelView rank = (RankPanelView)TestGame.Opened<RankPanelProxy>(UI_SkinID.UI_RankList).mView;
            Transform rows = rank._scroll.transform.Find("_wrap");
            GcRankGet unranked = Ranks(-1, "Ben", "Cid");
            // With no own info, the ladder is asked again each time its tab is shown.
            unranked.selfInfo = null;
            TestGame.Click(rank.HistoryBtn.gameObject);
            TestGame.Reply(1302, unranked);
            // Leaving the tab and coming back is what sends the second request.
            TestGame.Click(rank.NowBtn.gameObject);
            TestGame.Click(rank.HistoryBtn.gameObject);
            TestGame.Reply(1302, unranked);
            Assert.Equal("Cid", rows.Find("_item1/_name").GetComponent<UILabel>().text);
            // Appended rows would reach _item3; only rows 0 and 1 show, so the second answer
            // replaced the first.
            Assert.False(rows.Find("_item2").gameObject.activeSelf);
        }
    }
}
