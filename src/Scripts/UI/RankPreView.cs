using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// 排行榜预设界面
/// </summary>
public class RankPreView : BaseScriptView {

	/// <summary>
	/// The _rank.
	/// </summary>
	public UILabel _rank;
	
	/// <summary>
	/// The _fram spr.
	/// </summary>
	public UISprite _framSpr;
	
	/// <summary>
	/// The _black.
	/// </summary>
	public GameObject _black;
	
	/// <summary>
	/// The _face.
	/// </summary>
	public UISprite _face;
	
	/// <summary>
	/// The _sex.
	/// </summary>
	public UISprite _sex;
	
	/// <summary>
	/// The _name.
	/// </summary>
	public UILabel _name;
	
	/// <summary>
	/// The _dwscore.
	/// </summary>
	public UILabel _dwscore;
	
	/// <summary>
	/// The _dwname.
	/// </summary>
	public UILabel _dwname;
	
	/// <summary>
	/// The _allscore.
	/// </summary>
	public UILabel _allscore;

	/// <summary>
	/// The _no rank.
	/// </summary>
	public UISprite _noRank;
	
	/// <summary>
	/// The _grade.
	/// </summary>
	public UISprite _grade;
	
	/// <summary>
	/// The _bgspr.
	/// </summary>
	public UISprite _bgspr;

	/// <summary>
	/// The _vip.
	/// </summary>
	public UISprite _vip;

	/// <summary>
	/// Looks each field up by name in the view skin. The "as" cast gives null, not an exception,
	/// when a name is missing or its component type differs, such as a UILabel where a UISprite is
	/// expected.
	/// </summary>
	public RankPreView(GameObject viewObj) : base(viewObj) { 
		_rank = _viewSkin.GetSingleProperty("_rank") as UILabel;
		_framSpr = _viewSkin.GetSingleProperty("_framSpr") as UISprite;
		// _black is fetched as a GameObject, unlike the sprite and label fields around it.
		_black = _viewSkin.GetSingleProperty("_black") as GameObject;
		_face = _viewSkin.GetSingleProperty("_face") as UISprite;
		_sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_dwscore = _viewSkin.GetSingleProperty("_dwscore") as UILabel;
		_dwname = _viewSkin.GetSingleProperty("_dwname") as UILabel;
		_allscore = _viewSkin.GetSingleProperty("_allscore") as UILabel;
		_noRank = _viewSkin.GetSingleProperty("_noRank") as UISprite;
		_grade = _viewSkin.GetSingleProperty("_grade") as UISprite;
		_bgspr = _viewSkin.GetSingleProperty("_bgspr") as UISprite;
		_vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
	}
	
	#region 其他
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public override void Dispose() {
		// Nothing of its own to release; cleanup is left to the base view.
		base.Dispose();
	}

	#endregion
	
}
