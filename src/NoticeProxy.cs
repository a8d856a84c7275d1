/*
 * Controls a notice dialog in three modes. The two-button mode counts down 15 on the left label
 * and closes through the close callback at zero. The one-button mode uses the middle button. The
 * text-only mode closes itself after 3 seconds. Timer callbacks are registered with
 * TimeEventManger, and OnClose removes both of them. mCallBack confirms and receives mData, while
 * mCallBackClose handles cancel or timeout and receives null.
 */
using UnityEngine;
using FrameBase;

public class NoticeProxy : BaseViewProxy
{
    private NoticeView mNoticeView;
    private NoticeCallBack mCallBack;
    private NoticeCallBack mCallBackClose;
    private object mData;

    #region UIAani

    /// <summary>
    /// Becomes true once the first countdown tick has run; InitNotice uses it to tell whether a
    /// countdown timer is already active.
    /// </summary>
    private bool isUpDataTime = false;
    private int WaitTime = 15;
    private string LeftStr = string.Empty;
    private string RightStr = string.Empty;

    #endregion

    public NoticeProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new NoticeView(obj);
        mNoticeView = mView as NoticeView;
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        // The background is sized to the screen multiplied by the UI scale, with CeilToInt
        // rounding up so it never falls short.
        mNoticeView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mNoticeView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mNoticeView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(mNoticeView._btnL).onClick = OnClickLeftBtn;
        UIEventListener.Get(mNoticeView._btnR).onClick = OnClickRightBtn;
        UIEventListener.Get(mNoticeView._btnM).onClick = OnClickMidBtn;

        OnOpen();
    }

    /// <summary>
    /// Middle button of the one-button mode: it calls the confirm callback with mData, then closes.
    /// </summary>
    private void OnClickMidBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mCallBack(mData);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Notice);
    }

    /// <summary>
    /// The left button confirms. It stops the countdown and resets it to 15 before the callback, so
    /// the next notice starts fresh.
    /// </summary>
    private void OnClickLeftBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
        isUpDataTime = false;
        WaitTime = 15;
        if (mCallBack != null)
        {
            mCallBack(mData);
        }
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Notice);
    }

    /// <summary>
    /// The right button cancels: it stops the countdown, calls the close callback with null, closes
    /// the dialog and calls the menu's SetBoxFal if a menu exists.
    /// </summary>
    private void OnClickRightBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
        isUpDataTime = false;
        WaitTime = 15;
        if (mCallBackClose != null)
        {
            mCallBackClose(null);
        }
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Notice);
        if (MenuViewProxy.Instance != null)
        {
            MenuViewProxy.Instance.SetBoxFal();
        }
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    public void InitNotice(string title, string info, NoticeCallBack func, string btnLlabel = "确定", string btnRlabel = "取消",
                           object funcData = null, NoticeCallBack func2 = null)
    {
        LeftStr = btnLlabel;
        RightStr = btnRlabel;
        mNoticeView._btnM.SetActive(false);
        mNoticeView._title.text = title;
        mNoticeView._info.text = info;
        mCallBack = func;
        // The label shows the remaining seconds, so "OK" appears as "OK(15)".
        mNoticeView._btnLeft.text = btnLlabel + "(" + WaitTime + ")";
        mNoticeView._btnRight.text = btnRlabel;
        mData = funcData;
        mNoticeView._btnL.SetActive(true);
        mNoticeView._btnR.SetActive(true);
        // If a countdown is already ticking, it is only reset to 15 instead of registering a
        // second 1-second event.
        if (isUpDataTime)
        {
            WaitTime = 15;
        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1.0f, UpDataTime, 0f, false, false);
        }
        mCallBackClose = func2;
    }

    /// <summary>
    /// One-button mode: it hides the left and right buttons, shows the middle one and starts no
    /// countdown. funcData comes after func2 here, the reverse of InitNotice.
    /// </summary>
    public void InitNoticeOne(string title, string info, NoticeCallBack func, string btnMlabel = "确定", NoticeCallBack func2 = null,
                              object funcData = null)
    {
        mNoticeView._btnL.SetActive(false);
        mNoticeView._btnR.SetActive(false);
        mNoticeView._title.text = title;
        mNoticeView._info.text = info;
        mCallBack = func;
        mNoticeView._btnMid.text = btnMlabel;
        mData = funcData;
        mNoticeView._btnM.SetActive(true);
        mCallBackClose = func2;
    }

    #region UIAni

    /// <summary>
    /// Runs about once per second. Starting at 15, the ticks show 14 down to 0, and the next tick
    /// stops the timer, resets it, calls the close callback and closes, so the dialog closes after
    /// about 16 seconds.
    /// </summary>
    private void UpDataTime()
    {
        isUpDataTime = true;
        if (WaitTime > 0)
        {
            WaitTime--;
            mNoticeView._btnLeft.text = LeftStr + "(" + WaitTime + ")";
        }
        else
        {
            isUpDataTime = false;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
            WaitTime = 15;
            if (mCallBackClose != null)
            {
                mCallBackClose(null);
            }
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Notice);
        }
    }

    #endregion

    #region UIAni2

    /// <summary>
    /// Text-only mode: it hides the left and right buttons, leaves the middle button as it was, and
    /// closes after 3 seconds through CloseNotice.
    /// </summary>
    public void InitNotice(string title, string info)
    {
        mNoticeView._title.text = title;
        mNoticeView._info.text = info;
        mNoticeView._btnL.SetActive(false);
        mNoticeView._btnR.SetActive(false);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3f, CloseNotice, 0f, false, false);
    }

    private void CloseNotice()
    {
        // The event is removed before closing so it does not fire again.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseNotice, false);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Notice);
    }

    #endregion

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Both timer events are removed so a closed notice neither ticks nor closes again.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseNotice, false);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the timers stop before the view is released.
        OnClose();
        base.OnDestroy();
        mNoticeView = null;
    }
}
