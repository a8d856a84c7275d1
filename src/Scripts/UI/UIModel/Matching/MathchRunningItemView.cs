/*
 * Holds the widget references for one player card of the matching load screen. The constructor
 * fetches each one by name from _viewSkin, and an `as` cast leaves a field null when the entry is
 * missing or of another type.
 */
using UnityEngine;
public class MathchRunningItemView : BaseScriptView
{
	public UILabel _name;
	public UISprite _icon;
	public UISprite _iconframe;//头像框
	public GameObject _black;
	public UISprite _gradspr;
	public UILabel _gradLab;

	public UILabel _process;
	/// <summary>
	/// Card content, shown once role info is set.
	/// </summary>
	public GameObject _root;
	/// <summary>
	/// Placeholder, shown until the card has a player.
	/// </summary>
	public GameObject _label;

	/// <summary>
	/// The proxy sets this sprite's fillAmount from 0 to 1 to draw the progress.
	/// </summary>
	public UISprite _Slider;
	public UISprite _vip;

	public MathchRunningItemView(GameObject viewObj)
		: base(viewObj)
	{
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
		_iconframe = _viewSkin.GetSingleProperty("_iconframe") as UISprite;
		_black = _viewSkin.GetSingleProperty("_black") as GameObject;
		_gradspr = _viewSkin.GetSingleProperty("_gradspr") as UISprite;
		_gradLab = _viewSkin.GetSingleProperty("_gradLab") as UILabel;
		_process = _viewSkin.GetSingleProperty("_process") as UILabel;
		_root = _viewSkin.GetSingleProperty("_root") as GameObject;
		_label = _viewSkin.GetSingleProperty("_label") as GameObject;
		_Slider = _viewSkin.GetSingleProperty("_Slider") as UISprite;
		_vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
	}

	public override void Dispose()
	{
		base.Dispose();
	}

}
