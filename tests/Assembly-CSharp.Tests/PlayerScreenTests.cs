using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // Player screens: the profile, the avatar and frame choice, the quick player card and the flowers sent to a player.
    public class PlayerScreenTests
    {
        private static string Tip()
        {
            return ((TipsView)TipsProxy.Instance.mView)._text.text;
        }

        private static PlayerInfoNewView OpenOwnProfile(MenuView menu)
        {
            TestGame.Click(menu.PlayerInfoBtn.gameObject);
            return (PlayerInfoNewView)TestGame.Opened<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo).mView;
        }

        // The profile shows the role info the server sends back and its flower senders (first ones ranked, empty rows
        // hidden); a new signature is kept once the server accepts it and put back when refused.
        [Fact]
        public void ProfileShowsTheRoleItGotAndKeepsAnAcceptedSignature()
        {
            MenuView menu = TestGame.EnterMenu();
            PlayerInfoNewView profile = OpenOwnProfile(menu);
            Assert.True(profile._ChangeHeadBtn.activeSelf);

            PsRoleInfo role = TestGame.Role("r1", "Me");
            role.face = "1002,2001";
            role.signature = "hello";
            role.level = 7;
            role.sex = 1;
            role.detail.fans = 12;
            role.detail.flowers = 30;
            TestGame.Reply(1006, new GcRoleInfo { roleInfo = role });
            Assert.Equal("Me", profile._NameLab.text);
            Assert.Equal("Lv7", profile._LevelLab.text);
            Assert.Equal("hello", profile._Sign.value);
            Assert.Equal("12", profile._FenSiLab.text);
            Assert.Equal("face_1002", profile._HeadSpr.spriteName);
            Assert.Equal(TextData.BoySpr, profile._SexSpr.spriteName);
            Assert.Equal(7, Singleton<PlayerInfoManager>.Instance.Level);

            GcFriendSendFlowerRank senders = new GcFriendSendFlowerRank();
            senders.info.Add(new PsFriendFlowerInfo { roleName = "Ann", count = 20, face = string.Empty });
            senders.info.Add(new PsFriendFlowerInfo { roleName = "Ben", count = 10, face = string.Empty });
            TestGame.Reply(1304, senders);
            Assert.True(profile._item1.activeSelf);
            Assert.False(profile._item2.activeSelf);
            Assert.Equal("Ann", profile._item0.transform.Find("_name").GetComponent<UILabel>().text);
            Assert.Equal("ph_yin", profile._item1.transform.Find("_rankSpr").GetComponent<UISprite>().spriteName);

            profile._Sign.value = "new words";
            profile._Sign.Submit();
            TestGame.Reply(1016, new GcSignChange { errorCode = 5 });
            Assert.Equal("new words", Singleton<PlayerInfoManager>.Instance.Sign);
            profile._Sign.value = "bad words";
            profile._Sign.Submit();
            TestGame.Reply(1016, new GcSignChange { errorCode = 6 });
            Assert.Equal("new words", profile._Sign.value);
            Assert.Equal(TextData.PlayerinfoSignfail, Tip());
        }

        // The avatar panel lists the owned faces before the locked ones and offers the change only for an owned one;
        // once the server confirms, the new face is the player's and shows on the profile and the menu.
        [Fact]
        public void AvatarChangeShowsOnTheProfileAndTheMenu()
        {
            MenuView menu = TestGame.EnterMenu();
            Singleton<PlayerInfoManager>.Instance.Face = "1001,2001";
            TestGame.Reply((int)MsgIdDefine.GcFaceId, new GcFaceId { facelist = "1001,1002,2001" });
            PlayerInfoNewView profile = OpenOwnProfile(menu);
            TestGame.Click(profile._ChangeHeadBtn);
            ChangeHeadView panel = (ChangeHeadView)TestGame.Opened<ChangeHeadProxy>(UI_SkinID.UI_ChangeFace).mView;

            Assert.Equal("face_1003", panel._item2.transform.Find("_spr").GetComponent<UISprite>().spriteName);
            Assert.False(panel._item3.activeSelf);
            TestGame.Click(panel._item2.transform.Find("_spr").gameObject);
            Assert.False(panel._clickChange.activeSelf);
            TestGame.Click(panel._item1.transform.Find("_spr").gameObject);
            Assert.True(panel._clickChange.activeSelf);

            TestGame.Click(panel._clickChange);
            TestGame.Reply(1008, new GcRoleNameChange { errorCode = 1, name = "Me", face = "1002,2001", sex = 0 });
            Assert.Equal("1002,2001", Singleton<PlayerInfoManager>.Instance.Face);
            Assert.False(panel._clickChange.activeSelf);
            Assert.True(panel._item1.transform.Find("_use").gameObject.activeSelf);

            TestGame.Click(panel._frame.gameObject);
            Assert.Equal("frame_2001", panel._item0.transform.Find("_spr").GetComponent<UISprite>().spriteName);
            TestGame.Click(panel._exit);
            Assert.Equal("face_1002", profile._HeadSpr.spriteName);
            Assert.Equal("face_1002", menu.PlayerInfoBtn.spriteName);
        }

        // A click on another player's row of a rank opens his card with what the search found, the card leads to
        // his profile; the player's own row opens nothing and a player the server cannot find closes the card.
        [Fact]
        public void PlayerCardOpensFromARank()
        {
            MenuView menu = TestGame.EnterMenu();
            TestGame.Click(menu.RankBtn.gameObject);
            RankPanelView rank = (RankPanelView)TestGame.Opened<RankPanelProxy>(UI_SkinID.UI_RankList).mView;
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
            TestGame.Reply(1575, new GcFriendSearch { errorCode = 1, focus = true, info = ann });
            Assert.Equal("Ann", card._name.text);
            Assert.Equal("catch me", card._sign.text);
            Assert.Equal(TextData.HaveGuanzhi, card._AddFriendLab.text);

            TestGame.Click(card._detailInfo);
            Assert.False(card.IsOpen());
            TestGame.Opened<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo);

            TestGame.Click(rows.Find("_item0/_bgspr").gameObject);
            TestGame.Reply(1575, new GcFriendSearch { errorCode = -1, info = TestGame.Role("p1", "Ann") });
            Assert.False(card.IsOpen());
            Assert.Equal(TextData.NotFoundPlayer, Tip());
        }

        // Flowers are sent from a player's card: the price counts only the flowers not already in the bag, a player
        // short of diamonds is told so and nothing is sent, and the server's answer thanks the sender.
        [Fact]
        public void FlowersAreSentToAPlayer()
        {
            MenuView menu = TestGame.EnterMenu();
            GlobalBagManager.BagOther.Clear();
            GlobalBagManager.BagOther.Add(new PsGoodsInfo { id = "g1", goodsId = "206003", goodsCount = 4 });
            EveryInfoPanelProxy.Instance.SetData("p1");
            TestGame.Reply(1575, new GcFriendSearch { errorCode = 1, info = TestGame.Role("p1", "Ann") });
            EveryInfoPanelView card = (EveryInfoPanelView)EveryInfoPanelProxy.Instance.mView;
            TestGame.Click(card._sendFlowerBtn);
            SendFlowerView flowers = (SendFlowerView)SendFlowerProxy.Instnace.mView;
            Assert.True(flowers.IsOpen());
            Assert.Equal("Ann", flowers._NameLab.text);
            Assert.Equal("4", flowers._flowerhaveLab3.text);

            TestGame.Click(flowers._flower3);
            TestGame.Click(flowers._flowerNumber2);
            Assert.Equal("100", flowers._MoneyLab.text);

            Singleton<PlayerInfoManager>.Instance.Diamond = 99;
            TestGame.Click(flowers._GiveBtn);
            Assert.Equal("点券不足", Tip());
            Singleton<PlayerInfoManager>.Instance.Diamond = 100;
            TestGame.Click(flowers._GiveBtn);
            TestGame.Reply(1580, new GcFriendSendGift());
            Assert.Equal(TextData.GiveFlowerSuccess, Tip());
        }
    }
}
