using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The friends screen: followed players, fans, blacklist, recommended players and the search by id.
    public class FriendScreenTests
    {
        private static string Tip()
        {
            return ((TipsView)TipsProxy.Instance.mView)._text.text;
        }

        // The followed list shows the players the role follows on the server, mutual ones marked and online ones first
        // (the server finds a player online by the role id the list asks with); unfollowing one from his card is sent
        // and takes him off once the server agrees; the fans list shows those following the role, and following a fan
        // from his card is sent and the server's yes is told; the recommended players are those the server keeps that
        // the role does not follow: the fan at first, then the unfollowed player and no longer the fan; the blacklist
        // is empty; a followed player found by his id reads followed and his card has no chat, which his card from the
        // followed list has.
        [Fact]
        public void FriendsAreFollowedUnfollowedAndListed()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer cid = new TestGame.OtherPlayer(server, "cid"))
            {
                MenuView menu = TestGame.EnterMenu(server, "jay");
                string ann, dee;
                using (TestGame.OtherPlayer away = new TestGame.OtherPlayer(server, "ann"))
                {
                    ann = away.RoleId;
                }
                using (TestGame.OtherPlayer away = new TestGame.OtherPlayer(server, "dee"))
                {
                    away.Follow(Singleton<PlayerInfoManager>.Instance.RoleId);
                    dee = away.RoleId;
                }
                cid.Follow(Singleton<PlayerInfoManager>.Instance.RoleId);
                TestGame.Follow(ann, cid.RoleId);
                TestGame.Click(menu.FriendsBtn);
                SocialView social = (SocialView)TestGame.Opened<SocialProxy>(UI_SkinID.UI_SocialPanel).mView;
                Transform followed = social.GuanZhu.transform.Find("_scrollview/_wrap");
                Transform card = social.Info.transform;
                Transform recommended = social.TuiJian.transform;
                Assert.True(TestGame.RunUntil(() => recommended.Find("_Item0/_OneLab").GetComponent<UILabel>().text == "dee"));
                Assert.False(recommended.Find("_Item1").gameObject.activeSelf);

                TestGame.Click(social.GuanZhuBtn.gameObject);
                Assert.True(TestGame.RunUntil(() => followed.Find("_item1").gameObject.activeSelf));
                Assert.False(followed.Find("_item2").gameObject.activeSelf);
                Assert.True(TestGame.RunUntil(() => followed.Find("_item0/_name").GetComponent<UILabel>().text == "cid"));
                Assert.True(followed.Find("_item0/_relation").gameObject.activeSelf);
                Assert.False(followed.Find("_item1/_relation").gameObject.activeSelf);
                Assert.Equal(TextData.OnLine, followed.Find("_item0/_state").GetComponent<UILabel>().text);
                Assert.NotEqual(TextData.OnLine, followed.Find("_item1/_state").GetComponent<UILabel>().text);

                TestGame.Click(followed.Find("_item1").gameObject);
                Assert.True(card.gameObject.activeSelf);
                Assert.Equal("ann", card.Find("_name").GetComponent<UILabel>().text);
                TestGame.Click(card.Find("_recordbtn").gameObject);
                TestGame.Click(card.Find("_cancelgzBtn").gameObject);
                Assert.False(card.gameObject.activeSelf);
                Assert.True(TestGame.RunUntil(() => !followed.Find("_item1").gameObject.activeSelf));
                Assert.Equal("cid", followed.Find("_item0/_name").GetComponent<UILabel>().text);
                Assert.Equal(ann, ((CgFriendDelete)server.Received.Single(m => m.Id == (int)CommandDefine.CGFriendDelete).Message).friendId);

                TestGame.Click(social.FenSiBtn.gameObject);
                Transform fan = social.FenSi.transform.Find("_fensiSv/_wrap/_item1");
                Assert.True(TestGame.RunUntil(() => fan.gameObject.activeSelf));
                Assert.True(TestGame.RunUntil(() => fan.Find("_name").GetComponent<UILabel>().text == "dee"));
                TestGame.Click(fan.gameObject);
                Assert.Equal(TextData.Guanzhu, card.Find("_gzLab").GetComponent<UILabel>().text);
                TipsProxy.Instance.SetData(string.Empty);
                TestGame.Click(card.Find("_gzbtn").gameObject);
                Assert.Equal(TextData.HaveGuanzhi, card.Find("_gzLab").GetComponent<UILabel>().text);
                Assert.True(TestGame.RunUntil(() => Tip() == TextData.OneKeyGZ));
                Assert.Equal(new[] { dee }, ((CgFriendAdd)server.Received.Last(m => m.Id == (int)CommandDefine.CGFriendAdd).Message).friendId);
                TestGame.Click(social.TuiJianBtn.gameObject);
                Assert.True(TestGame.RunUntil(() => recommended.Find("_Item0/_OneLab").GetComponent<UILabel>().text == "ann"));
                Assert.False(recommended.Find("_Item1").gameObject.activeSelf);

                TestGame.Click(social.BlackListBtn.gameObject);
                Assert.True(social.BlackList.activeSelf);
                Assert.False(social.GuanZhu.activeSelf);
                Assert.False(social.BlackList.transform.Find("_scrollView/_grid/_item0").gameObject.activeSelf);

                TestGame.Click(social.InviteBtn.gameObject);
                InviteView find = new InviteView(social.Invite);
                find._searchlab.value = "cid";
                TestGame.Click(find._searchbtn);
                Assert.True(TestGame.RunUntil(() => find._item.activeSelf));
                TestGame.Click(find._item);
                Assert.Equal(TextData.HaveGuanzhi, card.Find("_gzLab").GetComponent<UILabel>().text);
                Assert.False(card.Find("_chat").gameObject.activeSelf);
                TestGame.Click(social.GuanZhuBtn.gameObject);
                TestGame.Click(followed.Find("_item0").gameObject);
                Assert.Equal("cid", card.Find("_name").GetComponent<UILabel>().text);
                Assert.True(card.Find("_chat").gameObject.activeSelf);
            }
        }

        // The followed list's mutual view lists a followed player who follows back, and no longer once he is
        // unfollowed.
        [Fact]
        public void UnfollowedPlayerLeavesTheMutualView()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer cid = new TestGame.OtherPlayer(server, "cid"))
            {
                MenuView menu = TestGame.EnterMenu(server, "kai");
                cid.Follow(Singleton<PlayerInfoManager>.Instance.RoleId);
                TestGame.Follow(cid.RoleId);
                TestGame.Click(menu.FriendsBtn);
                SocialView social = (SocialView)TestGame.Opened<SocialProxy>(UI_SkinID.UI_SocialPanel).mView;
                TestGame.Click(social.GuanZhuBtn.gameObject);
                Transform row = social.GuanZhu.transform.Find("_scrollview/_wrap/_item0");
                Assert.True(TestGame.RunUntil(() => row.gameObject.activeSelf));
                GameObject mutual = social.GuanZhu.transform.Find("_Together").gameObject;
                mutual.GetComponent<UIToggle>().value = true;
                TestGame.Click(mutual);
                Assert.Equal("cid", row.Find("_name").GetComponent<UILabel>().text);

                TestGame.Click(row.gameObject);
                TestGame.Click(social.Info.transform.Find("_recordbtn").gameObject);
                TestGame.Click(social.Info.transform.Find("_cancelgzBtn").gameObject);
                Assert.True(TestGame.RunUntil(() => !row.gameObject.activeSelf));
            }
        }

        // Recommended players fill their rows and one's card follows him (his sex, not the viewer's); a search by id shows the player found and
        // his card follows him and sends him flowers; a search for nothing or for oneself is refused, and one the server cannot find is told.
        [Fact]
        public void FriendsAreFoundByIdAndRecommended()
        {
            MenuView menu = TestGame.EnterMenu();
            TestGame.Click(menu.FriendsBtn);
            SocialView social = (SocialView)TestGame.Opened<SocialProxy>(UI_SkinID.UI_SocialPanel).mView;
            GcFriendSuggestList suggested = new GcFriendSuggestList();
            suggested.suggestInfo.Add(TestGame.Role("p1", "Ann"));
            suggested.cardLevel.Add(0);
            suggested.suggestInfo.Add(TestGame.Role("p2", "Ben"));
            suggested.cardLevel.Add(1);
            TestGame.Reply(1586, suggested);
            Transform recommended = social.TuiJian.transform;
            Assert.Equal("Ben", recommended.Find("_Item1/_OneLab").GetComponent<UILabel>().text);
            Assert.True(recommended.Find("_Item1/_vip").gameObject.activeSelf);
            Assert.False(recommended.Find("_Item2").gameObject.activeSelf);

            Singleton<PlayerInfoManager>.Instance.Sex = 1;
            TestGame.Click(recommended.Find("_Item0/_icon").gameObject);
            InfoView info = (InfoView)TestGame.Opened<InfoProxy>(UI_SkinID.UI_Info).mView;
            Assert.Equal("Ann", info._name.text);
            Assert.Equal(TextData.GirlSpr, info._sex.spriteName);
            TestGame.Click(info._guanzhu.gameObject);
            Assert.Equal(TextData.HaveGuanzhi, info._guanzhulab.text);
            TestGame.Click(info._exit);

            TestGame.Click(social.InviteBtn.gameObject);
            InviteView find = new InviteView(social.Invite);
            Assert.Equal("ur1", find._uselab.text);
            find._searchlab.value = string.Empty;
            TestGame.Click(find._searchbtn);
            Assert.Equal(TextData.SearchQue1, Tip());
            TipsProxy.Instance.SetData(string.Empty);
            find._searchlab.value = "ur1";
            TestGame.Click(find._searchbtn);
            Assert.Equal(TextData.SearchQue1, Tip());

            find._searchlab.value = "u9";
            TestGame.Click(find._searchbtn);
            TestGame.Reply(1575, new GcFriendSearch { errorCode = -1, info = TestGame.Role("p9", "Zed") });
            Assert.Equal(TextData.NoPlayer, Tip());
            Assert.False(find._item.activeSelf);
            TestGame.Reply(1575, new GcFriendSearch { errorCode = 1, focus = false, info = TestGame.Role("p9", "Zed") });
            Assert.True(find._item.activeSelf);
            Assert.Equal("Zed", find._item.transform.Find("_name").GetComponent<UILabel>().text);
            TestGame.Click(find._item);
            Transform card = social.Info.transform;
            Assert.Equal("Zed", card.Find("_name").GetComponent<UILabel>().text);
            TestGame.Click(card.Find("_gzbtn").gameObject);
            Assert.Equal(TextData.HaveGuanzhi, card.Find("_gzLab").GetComponent<UILabel>().text);
            TestGame.Click(card.Find("_flower").gameObject);
            Assert.Equal("Zed", ((SendFlowerView)SendFlowerProxy.Instnace.mView)._NameLab.text);
        }
    }
}
