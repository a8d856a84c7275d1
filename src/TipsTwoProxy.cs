/*
 * Shows a text tip that plays rotation and scale tweens on each SetData, with a separate alpha
 * tween started by ChanAlpha1, layered above the popup stack.
 */
using UnityEngine;

public class TipsTwoProxy : FrameBase.BaseViewProxy {

	private TipsTwoView mTipsTwoView;

	private UIPanel thisPanel;

	public TipsTwoProxy(){}

	public override void OnInit (GameObject obj)
	{
		mView = new TipsTwoView(obj);
		mTipsTwoView =mView as TipsTwoView;
		thisPanel = mTipsTwoView._mTweenSAlpha.gameObject.GetComponent<UIPanel> ();
		OnOpen ();
	}
	/// <summary>
	/// Same layering as the other tip: the notice goes at popup depth plus one and this panel at
	/// plus two, recomputed on every open.
	/// </summary>
	public override void OnOpen ()
	{
		if(BulltinNoticeProxy.Instance != null){
			BulltinNoticeProxy.Instance.SetDepth(FrameBase.UIManager.Instance.GetShowPopUIDepth()+1);
		}
		thisPanel.depth =  FrameBase.UIManager.Instance.GetShowPopUIDepth() + 2;
		base.OnOpen ();
	}

	public void SetData(string text){
		mTipsTwoView._content.text = text;
		BeginTweens ();
		OnOpen ();
	}

	public void ChanAlpha1(){
		mTipsTwoView._mTweenSAlpha.ResetToBeginning ();
		mTipsTwoView._mTweenSAlpha.PlayForward ();
	}

	public void ChanAlpha0(){
	}

	public void BeginTweens(){
		mTipsTwoView._mTweenRotation.ResetToBeginning ();
		mTipsTwoView._mTweenScale.ResetToBeginning ();
		mTipsTwoView._mTweenRotation.PlayForward ();
		mTipsTwoView._mTweenScale.PlayForward ();
	}

	/// <summary>
	/// Rewinds all three tweens to their start without closing the tip.
	/// </summary>
	public void Revert(){
		mTipsTwoView._mTweenSAlpha.ResetToBeginning ();
		mTipsTwoView._mTweenRotation.ResetToBeginning ();
		mTipsTwoView._mTweenScale.ResetToBeginning ();
	}

	public override void OnClose ()
	{
		base.OnClose ();
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		mTipsTwoView = null;
	}
}
