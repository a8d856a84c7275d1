/*
 * Controls one slot of the avatar grid. It shows an item's icon, greys out locked items, marks the
 * equipped face or frame, and forwards clicks to ChangeHeadProxy.Instance.SetData with its stored
 * ID.
 */
using UnityEngine;
using FrameBase;

public class ChangePresProxy : FrameBase.BaseViewProxy {

	private ChangePresView mChangePresView;

	public string ID;

	private bool HaveLock;

	public ChangePresProxy(){}

	public override void OnInit (GameObject obj)
	{
		mView = new ChangePresView(obj);
		mChangePresView=mView as ChangePresView;

		UIEventListener.Get (mChangePresView._spr.gameObject).onClick += OnClickSpr;
		OnOpen ();
		OnOpen ();
	}

	private void OnClickSpr(GameObject go){
		ChangeHeadProxy.Instance.SetData (ID);
	}

	public void SetDepth(int depth){
		mChangePresView._panel.depth = depth;
	}

	/// <summary>
	/// When havelock is true the item is unlocked and drawn with soft clipping. When it is false
	/// the item is drawn with GrayLightColor clipping and never shows the in-use or selection
	/// marks. An unlocked item that matches either half of the player's Face pair shows both marks.
	/// </summary>
	public void SetData(string id,bool havelock = true){
		ID = id;
		HaveLock = havelock;
		mChangePresView._spr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(id);
		if (havelock) {
			mChangePresView._panel.clipping = UIDrawCall.Clipping.SoftClip;
			mChangePresView._panel.gameObject.SetActive(false);
			mChangePresView._panel.gameObject.SetActive(true);

			if (id == FrameBase.Singleton<PlayerInfoManager>.Instance.Face.Split(',')[0] ||
			    id == FrameBase.Singleton<PlayerInfoManager>.Instance.Face.Split(',')[1]){
				mChangePresView._use.SetActive(true);
				mChangePresView._click.SetActive(true);
			} else {
				mChangePresView._use.SetActive(false);
				mChangePresView._click.SetActive(false);
			}

		} else {
			mChangePresView._panel.clipping = UIDrawCall.Clipping.GrayLightColor;
			mChangePresView._panel.gameObject.SetActive(false);
			mChangePresView._panel.gameObject.SetActive(true);

			mChangePresView._use.SetActive(false);
			mChangePresView._click.SetActive(false);
		}
	}

	/// <summary>
	/// Highlights this slot only when id equals the id it was last given by SetData.
	/// </summary>
	public void SetID(string id){
		if (id == ID) {
			mChangePresView._click.SetActive (true);
		} else {
			mChangePresView._click.SetActive (false);
		}
	}

	public override void OnOpen ()
	{
		base.OnOpen ();
	}

	public override void OnClose ()
	{
		base.OnClose ();
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		mChangePresView = null;
	}
}
