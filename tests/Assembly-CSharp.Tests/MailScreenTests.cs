using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The mail box.
    public class MailScreenTests
    {
        private static PsEmail Mail(string id, string title, int status, string goodsId)
        {
            PsEmail mail = new PsEmail { id = id, roleId = "r1", title = title, content = title + " text", status = status, createTime = 1500000000000, validTime = 1500000000000 };
            if (goodsId != null)
            {
                mail.items.Add(new PsSimpleGoods { metaId = goodsId, count = 1 });
            }
            return mail;
        }

        private static string Row(Transform rows, int index)
        {
            return rows.Find("_item" + index + "/_mailnameLab").GetComponent<UILabel>().text;
        }

        // The mail box lists its mails unread first and taken ones last, opens one and marks it read, takes its reward
        // and deletes it; taking all is refused while the box slots are full, then done, and deleting all empties the box.
        [Fact]
        public void MailListsOpensTakesRewardsAndDeletes()
        {
            MenuView menu = TestGame.EnterMenu();
            GlobalBagManager.BagOther.Clear();
            GlobalBagManager.BagOther.Add(new PsGoodsInfo { id = "b1", goodsId = "251001", goodsCount = 6 });
            GlobalMessageHandler.ChargeInfoInit = null;
            Singleton<PlayerInfoManager>.Instance.NewMailNum = 2;
            TestGame.Click(menu.MailBtn);
            MailView box = (MailView)TestGame.Opened<MailProxy>(UI_SkinID.UI_Mail).mView;
            Transform rows = box.ScrollView.transform.Find("_wrap");
            Assert.True(box._isNull.activeSelf);

            GcEmailList list = new GcEmailList();
            list.emails.Add(Mail("m3", "Old", 3, "202001"));
            list.emails.Add(Mail("m1", "Gold", 1, "202001"));
            list.emails.Add(Mail("m2", "Box", 1, "251001"));
            TestGame.Reply(1503, list);
            Assert.False(box._isNull.activeSelf);
            Assert.Equal("Gold", Row(rows, 0));
            Assert.Equal("Box", Row(rows, 1));
            Assert.Equal("Old", Row(rows, 2));
            Assert.False(rows.Find("_item3").gameObject.activeSelf);

            TestGame.Click(rows.Find("_item0").gameObject);
            Assert.True(box.ClickMailPanel.gameObject.activeSelf);
            Assert.Equal("Gold text", box.ClickMailContentLab.text);
            Assert.Equal("金币X 1", box._item0.transform.Find("_des").GetComponent<UILabel>().text);
            TestGame.Reply(1506, new GcEmailOpen { emailId = "m1", status = 2 });
            Assert.Equal(1, Singleton<PlayerInfoManager>.Instance.NewMailNum);
            Assert.Equal("已读", rows.Find("_item1/_isreader").GetComponent<UILabel>().text);

            TestGame.Click(box.ClickMailGetGoodsBtn);
            TestGame.Reply(1508, new GcEmailReward { emailId = "m1", status = 3 });
            Assert.False(box.ClickMailGetGoodsBtn.activeSelf);
            Assert.Equal("Gold", Row(rows, 1));
            Assert.Equal("已领取", rows.Find("_item1/_isreader").GetComponent<UILabel>().text);
            TestGame.Click(box.ClickMailDelectMailBtn);
            TestGame.Reply(1510, new GcEmailDelete { emailId = "m1" });
            Assert.False(box.ClickMailPanel.gameObject.activeSelf);
            Assert.Equal("Old", Row(rows, 1));
            Assert.False(rows.Find("_item2").gameObject.activeSelf);

            TestGame.Click(box.OneKeyGetBtn);
            Assert.Equal("宝箱栏位不足,不可领取", ((TipsView)TipsProxy.Instance.mView)._text.text);
            GlobalBagManager.BagOther.Clear();
            TestGame.Click(box.OneKeyGetBtn);
            TestGame.Reply(1514, new GcEmailRewardAll { errorCode = 1 });
            Assert.Equal("已领取", rows.Find("_item0/_isreader").GetComponent<UILabel>().text);

            TestGame.Click(box.OneKeyDeleteBtn);
            TestGame.Reply(1512, new GcEmailDeleteAll { errorCode = 1 });
            Assert.True(box._isNull.activeSelf);
            Assert.False(box.ScrollView.gameObject.activeSelf);
            Assert.Equal(0, Singleton<PlayerInfoManager>.Instance.NewMailNum);
        }
    }
}
