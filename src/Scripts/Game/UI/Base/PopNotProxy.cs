/*
 * Drives a notice popup in one of two layouts. SetData and SetDataThreeLab show the wait and pay
 * buttons, while SetOneData shows only the sure button. Each setter fills the labels, stores
 * callbacks and opens the popup. Pressing any button plays the click sound, runs its callback and
 * closes, and closing clears all three callbacks, so a callback fires at most once per setter
 * call.
 */
using FrameBase;
using System;
using UnityEngine;

public class PopNotProxy : BaseViewProxy
{
    public delegate void Action();

    /// <summary>
    /// Assigned in OnInit and set to null in OnDestroy.
    /// </summary>
    public static PopNotProxy Instance;

    /// <summary>
    /// Callbacks for the wait, pay and sure buttons, in that order.
    /// </summary>
    private PopNotProxy.Action Click1;

    private PopNotProxy.Action Click2;

    private PopNotProxy.Action Click3;

    private PopNotView mPopNotView;

    public PopNotProxy()
    {
    }

    public override void OnClose()
    {
        this.Click1 = null;
        this.Click2 = null;
        this.Click3 = null;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Clears the callbacks before the base teardown.
        this.OnClose();
        base.OnDestroy();
        this.mPopNotView = null;
        PopNotProxy.Instance = null;
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new PopNotView(obj);
        this.mPopNotView = (this.mView as PopNotView);
        // Sizes the background to cover the screen in UI units.
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        this.mPopNotView._bg.height = Mathf.CeilToInt((float)Screen.height * scalePre);
        this.mPopNotView._bg.width = Mathf.CeilToInt((float)Screen.width * scalePre);
        this.mPopNotView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(this.mPopNotView._waitBtn).onClick += new UIEventListener.VoidDelegate(this.OnCLick1);
        UIEventListener.Get(this.mPopNotView._payBtn).onClick += new UIEventListener.VoidDelegate(this.OnCLick2);
        UIEventListener.Get(this.mPopNotView._sureBtn).onClick += new UIEventListener.VoidDelegate(this.OnCLick3);
        PopNotProxy.Instance = this;
        // Starts hidden until a setter opens it.
        this.OnClose();
    }

    /// <summary>
    /// Wait-button handler; the pay and sure handlers below follow the same order of sound,
    /// callback, close.
    /// </summary>
    private void OnCLick1(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (this.Click1 != null)
        {
            this.Click1();
        }
        this.OnClose();
    }

    private void OnCLick2(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (this.Click2 != null)
        {
            this.Click2();
        }
        this.OnClose();
    }

    private void OnCLick3(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (this.Click3 != null)
        {
            this.Click3();
        }
        this.OnClose();
    }

    public override void OnOpen()
    {
        // Puts this panel two above the depth UIManager reports for shown popups (10 becomes 12),
        // so it draws over them.
        this.mPopNotView._panel.depth = SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth() + 2;
        base.OnOpen();
    }

    /// <summary>
    /// Mind the argument order: ClickOne goes to the pay button and the optional ClickTwo to the
    /// wait button. The two extra description lines are blanked so text from an earlier
    /// SetDataThreeLab does not linger.
    /// </summary>
    public void SetData(string waitlab, string paylab, string deslab, PopNotProxy.Action ClickOne, PopNotProxy.Action ClickTwo = null)
    {
        this.mPopNotView._waitBtn.SetActive(true);
        this.mPopNotView._payBtn.SetActive(true);
        this.mPopNotView._sureBtn.SetActive(false);
        this.mPopNotView._waitLab.text = waitlab;
        this.mPopNotView._payLab.text = paylab;
        this.mPopNotView._desLab.text = deslab;
        this.mPopNotView._des1.text = string.Empty;
        this.mPopNotView._des2.text = string.Empty;
        this.Click1 = ClickTwo;
        this.Click2 = ClickOne;
        this.OnOpen();
    }

    /// <summary>
    /// Same two-button layout as SetData but with three description lines. lift labels the wait
    /// button and right labels the pay button, and the callbacks map the same way.
    /// </summary>
    public void SetDataThreeLab(string des1, string des2, string des3, string lift, string right, PopNotProxy.Action ClickOne, PopNotProxy.Action ClickTwo = null)
    {
        this.mPopNotView._waitBtn.SetActive(true);
        this.mPopNotView._payBtn.SetActive(true);
        this.mPopNotView._sureBtn.SetActive(false);
        this.mPopNotView._desLab.text = des1;
        this.mPopNotView._des1.text = des2;
        this.mPopNotView._des2.text = des3;
        this.mPopNotView._waitLab.text = lift;
        this.mPopNotView._payLab.text = right;
        this.Click1 = ClickTwo;
        this.Click2 = ClickOne;
        this.OnOpen();
    }

    /// <summary>
    /// Single-button layout: only the sure button is shown, with an optional callback, and the
    /// extra description lines are blanked.
    /// </summary>
    public void SetOneData(string sureLab, string deslab, PopNotProxy.Action ClickThree = null)
    {
        this.mPopNotView._waitBtn.SetActive(false);
        this.mPopNotView._payBtn.SetActive(false);
        this.mPopNotView._sureBtn.SetActive(true);
        this.mPopNotView._sureLab.text = sureLab;
        this.mPopNotView._desLab.text = deslab;
        this.mPopNotView._des1.text = string.Empty;
        this.mPopNotView._des2.text = string.Empty;
        this.Click3 = ClickThree;
        this.OnOpen();
    }
}
