using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // Player screens: the profile, the avatar and frame choice, the quick player card and the flowers sent to a player.
    public class PlayerScreenTests
    {
        /// <summary>
        /// Reads the shared tips view, so only the latest tip is seen.
        /// </summary>
        private static string Tip()
        {
            return ((TipsView)TipsProxy.Instance.mView)._text.text;
        }

        /// <summary>
        /// Reopening returns the same view instance each time, so callers may keep using an earlier
        /// reference.
        /// </summary>
        private static PlayerInfoNewView OpenOwnProfile(MenuView menu)
        {
            TestGame.Click(menu.PlayerInfoBtn.gameObject);
            return (PlayerInfoNewView)TestGame.Opened<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo).mView;
        }

        // The profile asks the server for the role and shows what comes back, and its flower senders (the first ones
        // ranked, empty rows hidden); a new signature is sent and kept once the server accepts it (the next profile
        // shows it), put back when refused.
        [Fact]
        public void ProfileShowsTheRoleItGotAndKeepsAnAcceptedSignature()
        {
            // Reset before the server starts, so no state from other tests carries into this
            // login.
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "finn");
                PlayerInfoNewView profile = OpenOwnProfile(menu);
                // The role arrives from the server after the profile opens, hence the wait.
                Assert.True(TestGame.RunUntil(() => profile._IDlab.text == "finn"));
                Assert.Equal("finn", profile._NameLab.text);
                Assert.Equal("Lv1", profile._LevelLab.text);
                Assert.Equal("face_1001", profile._HeadSpr.spriteName);
                Assert.True(profile._ChangeHeadBtn.activeSelf);
                profile._Sign.value = "new words";
                profile._Sign.Submit();
                // Sign changes only on the server's acceptance, not on Submit alone.
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.Sign == "new words"));
                Assert.Equal("new words", ((CgSignChange)server.Received.Last(m => m.Id == (int)CommandDefine.CGSignChange).Message).Sign);
                // (The server answered the flower rank request before the signature, so this comes after its answer.)
                GcFriendSendFlowerRank senders = new GcFriendSendFlowerRank();
                senders.info.Add(new PsFriendFlowerInfo { roleName = "Ann", count = 20, face = string.Empty });
                senders.info.Add(new PsFriendFlowerInfo { roleName = "Ben", count = 10, face = string.Empty });
                server.Push(1304, senders);
                // Two senders fill _item0 and _item1; _item2 has no sender and stays hidden.
                Assert.True(TestGame.RunUntil(() => profile._item1.activeSelf));
                Assert.False(profile._item2.activeSelf);
                Assert.Equal("Ann", profile._item0.transform.Find("_name").GetComponent<UILabel>().text);
                Assert.Equal("ph_yin", profile._item1.transform.Find("_rankSpr").GetComponent<UISprite>().spriteName);

                // This value is never submitted. The refusal alone must restore the kept "new
                // words".
                profile._Sign.value = "bad words";
                server.Push(1016, new GcSignChange { errorCode = 6 });
                Assert.True(TestGame.RunUntil(() => profile._Sign.value == "new words"));
                Assert.Equal(TextData.PlayerinfoSignfail, Tip());

                TestGame.Click(profile._ExitBtn);
                // Clearing the field proves that the reopened profile refills it from the kept
                // Sign.
                profile._Sign.value = string.Empty;
                OpenOwnProfile(menu);
                Assert.True(TestGame.RunUntil(() => profile._Sign.value == "new words"));
            }
        }

        // The avatar panel lists the owned faces (from the server's GcFaceId after login: the worn face and frame and the
        // Face table's open ones) before the locked ones and offers the change only for an owned one; the chosen face is
        // sent, and once the server confirms it is the player's and shows on the profile and the menu.
        [Fact]
        public void AvatarChangeShowsOnTheProfileAndTheMenu()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "gus");
                // Comma-separated after login: worn face 1001, frame 2001, then open face 1003.
                Assert.Equal("1001,2001,1003", GlobalMessageHandler.FaceID);
                PlayerInfoNewView profile = OpenOwnProfile(menu);
                TestGame.Click(profile._ChangeHeadBtn);
                ChangeHeadView panel = (ChangeHeadView)TestGame.Opened<ChangeHeadProxy>(UI_SkinID.UI_ChangeFace).mView;

                // Owned 1003 comes before locked 1002, and the list ends at _item2.
                Assert.Equal("face_1003", panel._item1.transform.Find("_spr").GetComponent<UISprite>().spriteName);
                Assert.Equal("face_1002", panel._item2.transform.Find("_spr").GetComponent<UISprite>().spriteName);
                Assert.False(panel._item3.activeSelf);
                // Choosing a locked face hides the change button; choosing an owned one shows it.
                TestGame.Click(panel._item2.transform.Find("_spr").gameObject);
                Assert.False(panel._clickChange.activeSelf);
                TestGame.Click(panel._item1.transform.Find("_spr").gameObject);
                Assert.True(panel._clickChange.activeSelf);

                TestGame.Click(panel._clickChange);
                // Face is "face,frame", and the change travels in the face field of
                // CgRoleNameChange.
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.Face == "1003,2001"));
                Assert.Equal("1003,2001", ((CgRoleNameChange)server.Received.Last(m => m.Id == (int)CommandDefine.CGRoleNameChange).Message).face);
                // Once worn, the change button hides and the face gets its in-use mark.
                Assert.False(panel._clickChange.activeSelf);
                Assert.True(panel._item1.transform.Find("_use").gameObject.activeSelf);

                TestGame.Click(panel._frame.gameObject);
                // On the frame tab the owned 2001 comes first and 2002 is locked, so no change is
                // offered.
                Assert.Equal("frame_2001", panel._item0.transform.Find("_spr").GetComponent<UISprite>().spriteName);
                Assert.Equal("frame_2002", panel._item1.transform.Find("_spr").GetComponent<UISprite>().spriteName);
                TestGame.Click(panel._item1.transform.Find("_spr").gameObject);
                Assert.False(panel._clickChange.activeSelf);
                TestGame.Click(panel._exit);
                Assert.Equal("face_1003", profile._HeadSpr.spriteName);
                Assert.Equal("face_1003", menu.PlayerInfoBtn.spriteName);
                Assert.Empty(TestGame.Errors);
            }
        }

        // A player named at his start renames himself from the profile once for free (the server counts the namings,
        // GcRoleRecords), with no sex choice, and is told it succeeded; the next rename shows its price in diamonds, and
        // is refused on the spot without them.
        [Fact]
        public void RenameFromTheProfileIsFreeOnceThenPriced()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "ida");
                PlayerInfoNewView profile = OpenOwnProfile(menu);
                TestGame.Click(profile._ChangeNameBtn.gameObject);
                ChangeNameView rename = (ChangeNameView)TestGame.Opened<ChangeNameProxy>(UI_SkinID.UI_ChangeName).mView;
                // The first rename is free: no price sprite and no sex choice.
                Assert.Equal(TextData.Free, rename.SureChangeNameLab.text);
                Assert.False(rename.BoyBtn.activeSelf);
                Assert.False(rename.RMBSpr.activeSelf);
                Assert.True(TestGame.RunUntil(() => rename.NameLab.value == "ida"));
                rename.NameLab.value = "ivy";
                TestGame.Click(rename.SureChangeNameBtn);
                // Changename reaches 2: the naming at the start plus this free rename.
                Assert.True(TestGame.RunUntil(() => menu.NameLab.text == "ivy" && Singleton<PlayerInfoManager>.Instance.Changename == 2));
                Assert.Equal("恭喜改名成功", Tip());
                Assert.False(rename.IsOpen());

                TestGame.Click(profile._ChangeNameBtn.gameObject);
                Assert.True(TestGame.RunUntil(() => rename.IsOpen()));
                Assert.True(rename.RMBSpr.activeSelf);
                Assert.Equal("100", rename.RMBValue.text);
                // 10 diamonds against a price of 100: the client refuses before sending.
                Singleton<PlayerInfoManager>.Instance.Diamond = 10;
                TestGame.Click(rename.SureChangeNameBtn);
                Assert.Equal("点券不足", Tip());
                // (The rename also tells the account service on its fixed port, which a test cannot offer.)
                Assert.DoesNotContain(TestGame.Errors, e => e.Contains("Exception"));
            }
        }

        // A click on another player's row of a rank opens his card with what the search found, the card leads to
        // his profile; the player's own row opens nothing.
        [Fact]
        public void PlayerCardOpensFromARank()
        {
            // No server here, so every answer comes in through TestGame.Reply.
            MenuView menu = TestGame.EnterMenu();
            TestGame.Click(menu.RankBtn.gameObject);
            RankPanelView rank = (RankPanelView)TestGame.Opened<RankPanelProxy>(UI_SkinID.UI_RankList).mView;
            // selfInfo has the same roleId as the row at _item1, so that row counts as the
            // player's own and opens nothing.
            GcRankGet list = new GcRankGet { selfRank = 2, selfInfo = new PsRoleRankInfo { roleId = "r1", name = "Me", face = string.Empty, score = 80 } };
            list.members.Add(new PsRoleRankInfo { roleId = "p1", name = "Ann", face = string.Empty, score = 90 });
            list.members.Add(new PsRoleRankInfo { roleId = "r1", name = "Me", face = string.Empty, score = 80 });
            TestGame.Reply(1302, list);
            Transform rows = rank._scroll.transform.Find("_wrap");
            EveryInfoPanelView card = (EveryInfoPanelView)EveryInfoPanelProxy.Instance.mView;

            TestGame.Click(rows.Find("_item1/_bgspr").gameObject);
            Assert.False(card.IsOpen());
            TestGame.Click(rows.Find("_item0/_bgspr").gameObject);
            Assert.True(card.IsOpen());
            PsRoleInfo ann = TestGame.Role("p1", "Ann");
            ann.signature = "catch me";
            ann.detail.flowers = 5;
            // With focus set, the follow label reads HaveGuanzhi.
            TestGame.Reply(1575, new GcFriendSearch { errorCode = 1, focus = true, info = ann });
            Assert.Equal("Ann", card._name.text);
            Assert.Equal("catch me", card._sign.text);
            Assert.Equal(TextData.HaveGuanzhi, card._AddFriendLab.text);

            // The detail button closes the card and opens the profile in its place.
            TestGame.Click(card._detailInfo);
            Assert.False(card.IsOpen());
            TestGame.Opened<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo);
        }

        // The card of a ranked player the server cannot find (it answers the search without a player) closes and
        // says so.
        [Fact]
        public void PlayerCardOfAPlayerNotFoundCloses()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "jon");
                TestGame.Click(menu.RankBtn.gameObject);
                RankPanelView rank = (RankPanelView)TestGame.Opened<RankPanelProxy>(UI_SkinID.UI_RankList).mView;
                // selfRank -1: the player has no row of his own in this rank.
                GcRankGet list = new GcRankGet { selfRank = -1 };
                list.members.Add(new PsRoleRankInfo { roleId = "gone", name = "Gus", face = string.Empty, score = 90 });
                server.Push(1302, list);
                Transform row = rank._scroll.transform.Find("_wrap/_item0");
                // Waits for the row to be filled before clicking it.
                Assert.True(TestGame.RunUntil(() => row.Find("_name").GetComponent<UILabel>().text == "Gus"));
                EveryInfoPanelView card = (EveryInfoPanelView)EveryInfoPanelProxy.Instance.mView;
                TestGame.Click(row.Find("_bgspr").gameObject);
                // The card opens at once and closes only when the search answer arrives without a
                // player.
                Assert.True(card.IsOpen());
                Assert.True(TestGame.RunUntil(() => !card.IsOpen()));
                Assert.Equal(TextData.NotFoundPlayer, Tip());
                Assert.Empty(TestGame.Errors);
            }
        }

        // Flowers are sent from a followed player's card: the price counts only the flowers not already in the bag, a
        // player short of diamonds is told so and nothing is sent; the gift is sent and the server's answer thanks him.
        [Fact]
        public void FlowersAreSentToAPlayer()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer ann = new TestGame.OtherPlayer(server, "ann"))
            {
                MenuView menu = TestGame.EnterMenu(server, "hal");
                // Following puts ann into the GuanZhu list that the card is opened from.
                TestGame.Follow(ann.RoleId);
                GlobalBagManager.BagOther.Clear();
                // Four of goods "206003" in the bag, the count that _flowerhaveLab3 shows.
                GlobalBagManager.BagOther.Add(new PsGoodsInfo { id = "g1", goodsId = "206003", goodsCount = 4 });
                TestGame.Click(menu.FriendsBtn);
                SocialView social = (SocialView)TestGame.Opened<SocialProxy>(UI_SkinID.UI_SocialPanel).mView;
                TestGame.Click(social.GuanZhuBtn.gameObject);
                Transform row = social.GuanZhu.transform.Find("_scrollview/_wrap/_item0");
                Assert.True(TestGame.RunUntil(() => row.gameObject.activeSelf));
                TestGame.Click(row.gameObject);
                TestGame.Click(social.Info.transform.Find("_flower").gameObject);
                SendFlowerView flowers = (SendFlowerView)SendFlowerProxy.Instnace.mView;
                Assert.True(flowers.IsOpen());
                Assert.Equal("ann", flowers._NameLab.text);
                Assert.Equal("4", flowers._flowerhaveLab3.text);

                TestGame.Click(flowers._flower3);
                TestGame.Click(flowers._flowerNumber2);
                // 9 flowers sent with 4 taken from the bag, so 5 are bought for 100.
                Assert.Equal("100", flowers._MoneyLab.text);

                // One diamond short, so nothing is sent. The Single below shows only the second
                // click sent a gift.
                Singleton<PlayerInfoManager>.Instance.Diamond = 99;
                TestGame.Click(flowers._GiveBtn);
                Assert.Equal("点券不足", Tip());
                Singleton<PlayerInfoManager>.Instance.Diamond = 100;
                TestGame.Click(flowers._GiveBtn);
                Assert.True(TestGame.RunUntil(() => Tip() == TextData.GiveFlowerSuccess));
                CgFriendSendGift gift = (CgFriendSendGift)server.Received.Single(m => m.Id == (int)CommandDefine.CGFriendSendGift).Message;
                Assert.Equal(ann.RoleId, gift.receiverRoleId);
                // The gift kind matches the chosen _flower3, and the count is the full 9, bag
                // flowers included.
                Assert.Equal("3", gift.giftMetaId);
                Assert.Equal(9, gift.count);
            }
        }
    }
}
