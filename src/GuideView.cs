/*
 * Gives access to the widgets of a guide screen: the constructor fetches each one from the view
 * skin by its string key and casts it with as, so a wrong type leaves that field null.
 */
using UnityEngine;

public class GuideView : BaseScriptView {

	public GameObject _figer;
	public BoxCollider2D _box;
	public GameObject _bg;
	public UIPanel _bgPanel;

	public UISprite _info;
	public Transform _infoRoot;
	public UILabel _infoLabel;

	public GameObject _talkingPanel;
	public UILabel _talkingInfo;
	public GameObject _talingBg;
	public GameObject _TweenGo;

	public GuideView(GameObject viewObj) : base(viewObj)
	{
		_figer = _viewSkin.GetSingleProperty("_figer") as GameObject;
		_box = _viewSkin.GetSingleProperty("_box") as BoxCollider2D;
		_bg = _viewSkin.GetSingleProperty("_bg") as GameObject;
		_bgPanel = _viewSkin.GetSingleProperty("_bgPanel") as UIPanel;
		_info = _viewSkin.GetSingleProperty("_info") as UISprite;
		_infoRoot = _viewSkin.GetSingleProperty("_infoRoot") as Transform;
		_infoLabel = _viewSkin.GetSingleProperty("_infoLabel") as UILabel;

		_talkingPanel = _viewSkin.GetSingleProperty("_talkingPanel") as GameObject;
		_talkingInfo = _viewSkin.GetSingleProperty("_talkingInfo") as UILabel;
		_talingBg = _viewSkin.GetSingleProperty("_talingBg") as GameObject;
		_TweenGo = _viewSkin.GetSingleProperty("_TweenGo") as GameObject;
	}

	/// <summary>
	/// Releases nothing beyond what the base class releases, and the widget fields are not cleared
	/// here.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
	}
}
