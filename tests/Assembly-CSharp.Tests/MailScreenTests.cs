using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The mail box.
    public class MailScreenTests
    {
        /// <summary>
        /// Status 1 mails count as unread on the menu; the status 3 mail is not counted. A null
        /// goodsId gives a mail with no reward, otherwise one unit of that goods.
        /// </summary>
        private static PsEmail Mail(string roleId, string id, string title, int status, string goodsId)
        {
            // The content is the title plus " text", which the detail panel checks below rely on.
            PsEmail mail = new PsEmail { id = id, roleId = roleId, title = title, content = title + " text", status = status, createTime = 1500000000000, validTime = 1500000000000 };
            if (goodsId != null)
            {
                mail.items.Add(new PsSimpleGoods { metaId = goodsId, count = 1 });
            }
            return mail;
        }

        /// <summary>
        /// Rows are named _item0, _item1, ... under the wrap in display order, so index is the
        /// position in the list, not the mail.
        /// </summary>
        private static string Row(Transform rows, int index)
        {
            return rows.Find("_item" + index + "/_mailnameLab").GetComponent<UILabel>().text;
        }

        // Mails sent to the player are counted on the menu (the server's unread count). The mail box lists them unread
        // first and taken ones last; opening one marks it read, its reward is taken and it is deleted, each sent and
        // done once the server answers, and the count follows; taking all is refused while the box slots are full,
        // then done, and deleting all empties the box.
        [Fact]
        public void MailListsOpensTakesRewardsAndDeletes()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "kim");
                string role = GameConfig.roleId;
                // Six goods in BagOther fill the box slots, so the first take-all below is
                // refused; clearing the bag later lets it through.
                GlobalBagManager.BagOther.Clear();
                GlobalBagManager.BagOther.Add(new PsGoodsInfo { id = "b1", goodsId = "251001", goodsCount = 6 });
                GlobalMessageHandler.ChargeInfoInit = null;
                Assert.Equal(0, Singleton<PlayerInfoManager>.Instance.NewMailNum);
                Assert.False(menu.NewMailSpr.activeSelf);
                // Sent with the taken mail first; the list order checked below must come from the
                // client's sorting, not from arrival order.
                server.SendMail(role, Mail(role, "m3", "Old", 3, "202001"));
                server.SendMail(role, Mail(role, "m1", "Gold", 1, "202001"));
                server.SendMail(role, Mail(role, "m2", "Box", 1, "251001"));
                Assert.True(TestGame.RunUntil(() => menu.NewMailSpr.activeSelf && Singleton<PlayerInfoManager>.Instance.NewMailNum == 2));
                // Extra frames show the count settles at 2 and is not counted twice.
                EngineHost.Frames(5);
                Assert.Equal(2, Singleton<PlayerInfoManager>.Instance.NewMailNum);
                TestGame.Click(menu.MailBtn);
                MailView box = (MailView)TestGame.Opened<MailProxy>(UI_SkinID.UI_Mail).mView;
                Transform rows = box.ScrollView.transform.Find("_wrap");
                // The grid fills only once the list answer arrives; _isNull is the empty-box
                // marker and must stay hidden.
                Assert.True(TestGame.RunUntil(() => box.MailGrid.mDatas != null && !box._isNull.activeSelf));
                Assert.Equal("Gold", Row(rows, 0));
                Assert.Equal("Box", Row(rows, 1));
                Assert.Equal("Old", Row(rows, 2));
                // Three mails fill three rows; the fourth row stays hidden.
                Assert.False(rows.Find("_item3").gameObject.activeSelf);

                TestGame.Click(rows.Find("_item0").gameObject);
                Assert.True(box.ClickMailPanel.gameObject.activeSelf);
                Assert.Equal("Gold text", box.ClickMailContentLab.text);
                Assert.Equal("金币X 1", box._item0.transform.Find("_des").GetComponent<UILabel>().text);
                // Opening Gold re-sorts it below the still unread Box, so its read mark is looked
                // for in row 1.
                Assert.True(TestGame.RunUntil(() => rows.Find("_item1/_isreader").GetComponent<UILabel>().text == "已读"));
                // The count drops only after the server has answered the open.
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.NewMailNum == 1));

                TestGame.Click(box.ClickMailGetGoodsBtn);
                Assert.True(TestGame.RunUntil(() => !box.ClickMailGetGoodsBtn.activeSelf));
                Assert.Equal("Gold", Row(rows, 1));
                Assert.Equal("已领取", rows.Find("_item1/_isreader").GetComponent<UILabel>().text);
                TestGame.Click(box.ClickMailDelectMailBtn);
                // Deleting closes the detail panel; Old moves up to row 1 and row 2 hides.
                Assert.True(TestGame.RunUntil(() => !box.ClickMailPanel.gameObject.activeSelf));
                Assert.Equal("Old", Row(rows, 1));
                Assert.False(rows.Find("_item2").gameObject.activeSelf);
                // Single fails on zero or on a repeat, so open, reward and delete must each go out
                // exactly once, for m1.
                Assert.Equal("m1", ((CgEmailOpen)server.Received.Single(m => m.Id == (int)CommandDefine.CGEmailOpen).Message).emailId);
                Assert.Equal("m1", ((CgEmailReward)server.Received.Single(m => m.Id == (int)CommandDefine.CGEmailReward).Message).emailId);
                Assert.Equal("m1", ((CgEmailDelete)server.Received.Single(m => m.Id == (int)CommandDefine.CGEmailDelete).Message).emailId);

                // The bag is still full here, so take-all is refused on the client and
                // CgEmailRewardAll never reaches the server.
                TestGame.Click(box.OneKeyGetBtn);
                Assert.Equal("宝箱栏位不足,不可领取", ((TipsView)TipsProxy.Instance.mView)._text.text);
                Assert.DoesNotContain(server.Received, m => m.Id == (int)CommandDefine.CGEmailRewardAll);
                GlobalBagManager.BagOther.Clear();
                TestGame.Click(box.OneKeyGetBtn);
                Assert.True(TestGame.RunUntil(() => rows.Find("_item0/_isreader").GetComponent<UILabel>().text == "已领取"));

                TestGame.Click(box.OneKeyDeleteBtn);
                // Deleting all shows the empty marker and hides the scroll view.
                Assert.True(TestGame.RunUntil(() => box._isNull.activeSelf));
                Assert.False(box.ScrollView.gameObject.activeSelf);
                Assert.Equal(0, Singleton<PlayerInfoManager>.Instance.NewMailNum);
                TestGame.Click(box.ExitMailBtn);
                // The menu's new-mail sprite follows the count back to zero once the box closes.
                Assert.False(menu.NewMailSpr.activeSelf);
                Assert.Empty(TestGame.Errors);
            }
        }

        // A mail with more rewards than the detail panel's five slots opens with the first five shown.
        [Fact]
        public void MailWithMoreThanFiveRewardsOpens()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "lou");
                string role = GameConfig.roleId;
                PsEmail mail = Mail(role, "m1", "Gifts", 1, "202001");
                // Five more on top of the one from Mail makes six rewards, one more than the
                // panel's slots.
                for (int i = 0; i < 5; i++)
                {
                    mail.items.Add(new PsSimpleGoods { metaId = "202002", count = 1 });
                }
                server.SendMail(role, mail);
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.NewMailNum == 1));
                TestGame.Click(menu.MailBtn);
                MailView box = (MailView)TestGame.Opened<MailProxy>(UI_SkinID.UI_Mail).mView;
                Transform rows = box.ScrollView.transform.Find("_wrap");
                Assert.True(TestGame.RunUntil(() => box.MailGrid.mDatas != null && !box._isNull.activeSelf));

                TestGame.Click(rows.Find("_item0").gameObject);
                Assert.Equal("Gifts text", box.ClickMailContentLab.text);
                Assert.Equal("金币X 1", box._item0.transform.Find("_des").GetComponent<UILabel>().text);
                // _item4 is the fifth slot; the sixth reward has no slot and opening must raise no
                // error.
                Assert.Equal("点券X 1", box._item4.transform.Find("_des").GetComponent<UILabel>().text);
                Assert.Empty(TestGame.Errors);
            }
        }
    }
}
