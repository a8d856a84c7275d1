/*
 * Runs a two-button popup that plays a scale tween when it opens. The left button closes the
 * UI_PopNoKey popup and opens the pay panel; the right button only closes it. Each button first
 * runs its own callback if one is set.
 */
using FrameBase;
using System;
using UnityEngine;

public class PopKeyProxy : BaseViewProxy
{
    public delegate void Action();

    /// <summary>
    /// Run before closing when set; OnClose resets both to null.
    /// </summary>
    private PopKeyProxy.Action Clickleft;

    private PopKeyProxy.Action Clickright;

    private PopKeyView mPopKeyView;

    private PopKeyViewData mPopKeyViewData;

    public PopKeyProxy()
    {
    }

    public override void OnClose()
    {
        this.Clickleft = null;
        this.Clickright = null;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        this.mPopKeyView = null;
        this.mPopKeyViewData = null;
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new PopKeyView(obj);
        this.mPopKeyView = (this.mView as PopKeyView);
        UIEventListener.Get(this.mPopKeyView._leftbtn).onClick += new UIEventListener.VoidDelegate(this.OnClickLeft);
        UIEventListener.Get(this.mPopKeyView._rightbtn).onClick += new UIEventListener.VoidDelegate(this.OnClickRight);
        // The popup opens as soon as its view is built.
        this.OnOpen();
    }

    private void OnClickLeft(GameObject go)
    {
        if (this.Clickleft != null)
        {
            this.Clickleft();
        }
        // Closing goes through UIManager by skin ID rather than through this proxy's OnClose.
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_PopNoKey);
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true, new UIManager.UILoadOverDelegate(this.InitPayPanel));
    }

    private void OnClickRight(GameObject go)
    {
        if (this.Clickright != null)
        {
            this.Clickright();
        }
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_PopNoKey);
    }

    public override void OnOpen()
    {
        this.mPopKeyView._tyweensca.ResetToBeginning();
        this.mPopKeyView._tyweensca.PlayForward();
        base.OnOpen();
    }

    /// <summary>
    /// Called when the pay panel has finished loading; it reads PayPanelProxy.Instance and calls
    /// SetBtn(2) on it.
    /// </summary>
    private void InitPayPanel(UIInfo info)
    {
        PayPanelProxy.Instance.SetBtn(2);
    }
}
