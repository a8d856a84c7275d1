/*
 * Drives one row of the mail list. OnInit builds the MailPreView and hooks the row's click.
 * SetData then shows the title, creation date, days left, shortened content, read state and tint
 * from a PsEmail. A click plays a sound, broadcasts the whole mail as an event, and for unopened
 * mail asks the server to mark it opened.
 */
using UnityEngine;
using System;
using System.Text;
using Protocol;

public class MailPreProxy : FrameBase.BaseViewProxy
{
	private MailPreView mMailPreView;
	private PsEmail mData;
    private StringBuilder mStringBuilder = new StringBuilder();

	public MailPreProxy ()
	{
	
	}

    /// <summary>
    /// Returns milliseconds elapsed since a fixed 1970-01-01 08:00 start, as a decimal string that
    /// SetEndTime parses back to a long.
    /// </summary>
    private string GetTimeStamp(System.DateTime dt)
    {
        System.DateTime dtStart = new System.DateTime(1970, 1, 1,8,0,0);
        long lTime = System.Convert.ToInt64((dt - dtStart).TotalMilliseconds);
        return lTime + string.Empty;
    }

    private string SetEndTime()
    {
        System.DateTime nowtime = System.DateTime.Now;
        long NowTime = long.Parse(GetTimeStamp(nowtime));
        // Integer division by 86,400,000 ms per day keeps only whole days left. With 2.5 days left
        // this gives 2, so the row shows the days-left text with 2. With under one day left, or an
        // already expired mail, it gives 0 or less, and the row shows the expiring-soon text.
        long time = (mData.validTime - NowTime) / 86400000;
        if (time <= 0)
        {
            return "即将到期";
        }
        return "剩余" + time + "天";
    }

    public void SetData(PsEmail info)
    {
        mData = info;
        mMailPreView._mailnameLab.text = mData.title;
        mMailPreView._creattime.text = GetTime(mData.createTime.ToString());
        mMailPreView._endtime.text = SetEndTime();
        // Content longer than 25 characters is cut to its first 15 characters plus dots. Shorter
        // content is shown whole.
        if (mData.content.Length > 25)
        {
            mMailPreView._mailContentLab.text = mData.content.Substring(0, 15) + "....";
        }
        else
        {
            mMailPreView._mailContentLab.text = mData.content;
        }
		// The tint is reset to white before the status checks, because SetData can be called again
		// on the same row, and a grey from earlier data would otherwise stay.
		mMailPreView._this.color = ColorConvertTool.Intance.HexToColor("FFFFFFFF");
        // Status 1 shows no read label. Status 2 shows the read label and greys the row only when
        // it has no items. Any other status shows the claimed label and always greys the row.
        if (mData.status == 1)
        {
            mMailPreView._isreader.text = string.Empty;
        }
        else if (mData.status == 2)
        {
            mMailPreView._isreader.text = "已读";
            if (mData.items == null || mData.items.Count == 0)
            {
                mMailPreView._this.color = ColorConvertTool.Intance.HexToColor("D4D7D7FF");
            }
        }
        else
        {
            mMailPreView._isreader.text = "已领取";
			mMailPreView._this.color = ColorConvertTool.Intance.HexToColor("D4D7D7FF");
        }
    }

    private string GetTime(string dt)
    {
        string createtime = dt;
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending four zeros multiplies the millisecond value by 10,000, which turns it into
        // 100-nanosecond ticks for TimeSpan. For example, 1000 ms becomes 10,000,000 ticks, one
        // second.
        long ticks = long.Parse(createtime + "0000");
        TimeSpan toNow = new TimeSpan(ticks);
        DateTime targetDt = dateTimeStart.Add(toNow);
        string timeText = targetDt.ToLongTimeString().ToString();
        string[] timeParts = timeText.Split(':');
        // The shared builder is cleared so the result holds only this call's month and day.
        mStringBuilder.Remove(0, mStringBuilder.Length);
        mStringBuilder.Append(targetDt.Month);
        mStringBuilder.Append(TextData.Month);
        mStringBuilder.Append(targetDt.Day);
        mStringBuilder.Append(TextData.Day);
        return mStringBuilder.ToString();
    }

	public override void OnInit(GameObject obj)
	{
		mView = new MailPreView(obj);
        mMailPreView = mView as MailPreView;
		OnOpen ();

		UIEventListener.Get(mMailPreView._this.gameObject).onClick += OnClickthis;
	}

    private void OnClickthis(GameObject go)
	{
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_MailMas, mData);
        // Only unopened mail, status 1, sends the open request. The event above is dispatched for
        // every click.
        if (mData.status == 1)
        {
            FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendMailOpen(mData.roleId, mData.id);
        }
	
	}

	/// <summary>
	/// 打开界面 
	/// </summary>
	public override void OnOpen()
	{
		base.OnOpen();
	}
	
    /// <summary>
    /// 关闭界面
    /// </summary>
	public override void OnClose()
	{
		base.OnClose();
	
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		mMailPreView=null;
		
	}
	
	
	
	
}
