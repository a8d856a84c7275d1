/*
 * Drives the channel-one banner. SetData reopens the panel, restarts the slide tween and shows the
 * text, and it asks BulltinNoticeProxy for the gift effect when the text contains both gift marker
 * phrases. ChanAlpha1 fades the banner in, Revert rewinds the slide and fades it out, and OnOpen
 * raises the panel above the topmost popup.
 */
using FrameBase;

using UnityEngine;
using Protocol;
using LitJson;
using System;


public class TipsOneProxy : BaseViewProxy
{
    private TipsOneView mTipsOneView;
    private UIPanel thisPanel;
    public override void OnInit(GameObject obj)
    {
        mView = new TipsOneView(obj);
        mTipsOneView = mView as TipsOneView;
        thisPanel = mTipsOneView._mTweenSAlpha.gameObject.GetComponent<UIPanel>();
        OnOpen();
    }

    //设置相应数据
    public void SetData(string text)
    {
       
        // OnOpen repeats for every message, so the panel depth follows whichever popup is
        // currently on top.
        OnOpen();
        BeginTweens();
        if (text.Contains("送给了")&&text.Contains("大声地说"))
        {
            BulltinNoticeProxy.Instance.SetGift();
        }
        mTipsOneView._content.text = text;
    }
    //透明度置1
    public void ChanAlpha1()
    {
        mTipsOneView._mTweenSAlpha.ResetToBeginning();
        mTipsOneView._mTweenSAlpha.Play();
    }
    //开始动画
    public void BeginTweens()
    {
        mTipsOneView._tween.ResetToBeginning();
        mTipsOneView._tween.PlayForward();
    }

    //还原动画
    public void Revert()
    {
        mTipsOneView._tween.ResetToBeginning();
        mTipsOneView._mTweenSAlpha.PlayReverse();
    }

    
    
    public override void OnOpen()
    {
        if (BulltinNoticeProxy.Instance != null)
        {
            BulltinNoticeProxy.Instance.SetDepth(SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth() + 1);
        }
        // The panel sits two above the top popup depth, so a top popup at 10 gives 12 and the
        // banner draws over it.
        thisPanel.depth = SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth() + 2;
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mTipsOneView = null;
    }
}
