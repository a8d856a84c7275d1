/*
 * Shows a text tip above the popup layer and plays its tweens. Revert rewinds the main tween and
 * hides the tip.
 */
using UnityEngine;

public class TipsThreeProxy : FrameBase.BaseViewProxy {

	private TipsThreeView mTipsThreeView;

	private UIPanel thisPanel;

	public TipsThreeProxy(){}

	public override void OnInit (GameObject obj)
	{
		mView = new TipsThreeView(obj);
		mTipsThreeView =mView as TipsThreeView;
		thisPanel = mTipsThreeView._tipsTween.gameObject.GetComponent<UIPanel> ();
		OnOpen ();
	}
	/// <summary>
	/// Puts the bulletin notice, when one exists, one above the top popup depth and this tip two
	/// above it, so the tip draws over both. The depths are recomputed on every open.
	/// </summary>
	public override void OnOpen ()
	{
		if(BulltinNoticeProxy.Instance != null){
			BulltinNoticeProxy.Instance.SetDepth(FrameBase.UIManager.Instance.GetShowPopUIDepth()+1);
		}
		thisPanel.depth =  FrameBase.UIManager.Instance.GetShowPopUIDepth() + 2;
		base.OnOpen ();
	}
	public void HideData(){
		OnClose ();
	}

	public void SetData(string text){
		mTipsThreeView._content.text = text;
		BeginTweens ();
		OnOpen ();
	}

	public void BeginTweens(){
		mTipsThreeView._tween.ResetToBeginning ();
		mTipsThreeView._tween.PlayForward ();
	}

	public void Revert(){
		mTipsThreeView._tween.ResetToBeginning ();
		OnClose ();
	}

	public void ChanAlpha1(){
		mTipsThreeView._tipsTween.ResetToBeginning ();
		mTipsThreeView._tipsTween.PlayForward ();
	}

	public override void OnClose ()
	{
		base.OnClose ();
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		mTipsThreeView = null;
	}
}
