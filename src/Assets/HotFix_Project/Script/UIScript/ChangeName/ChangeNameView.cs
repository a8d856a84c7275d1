/*
 * Holds the rename panel's widgets. The constructor looks each one up by name in the view skin and
 * casts it with `as`, so a missing or wrong-typed entry leaves that field null. ChangeNameProxy
 * reads and toggles these public fields directly, and Dispose only defers to the base.
 */
using UnityEngine;

public class ChangeNameView : BaseScriptView
{
	public GameObject SureChangeNameBtn;
	public GameObject RandomNameBtn;
	/// <summary>
	/// A UIInput whose value is the name text, which the proxy both reads and writes.
	/// </summary>
	public UIInput NameLab;
	public GameObject exitchangenamebtn;
	public UILabel SureChangeNameLab;
	/// <summary>
	/// Shown together with RMBValue for a paid rename; the proxy tests whether this is active to
	/// choose the paid path.
	/// </summary>
	public GameObject RMBSpr;
	/// <summary>
	/// Its text must parse as an int, because the proxy compares it with Diamond.
	/// </summary>
	public UILabel RMBValue;
	public GameObject Tips;
	public UILabel TipsLab;
	public GameObject BoyBtn;
	public GameObject GirlBtn;
	public GameObject BoySpr;
	public GameObject GirlSpr;
	public GameObject Namebg;
	public UISprite _bg;
	public UITexture _bgTex;
	public UISprite _selectPic;

	public ChangeNameView(GameObject viewObj):base(viewObj)
	{
		SureChangeNameBtn = 	_viewSkin.GetSingleProperty("SureChangeNameBtn") as GameObject;
		RandomNameBtn = 		_viewSkin.GetSingleProperty("RandomNameBtn") as GameObject;
		NameLab = 				_viewSkin.GetSingleProperty("NameLab") as UIInput;
		exitchangenamebtn = 	_viewSkin.GetSingleProperty("exitchangenamebtn") as GameObject;
		SureChangeNameLab = 	_viewSkin.GetSingleProperty("SureChangeNameLab") as UILabel;
		RMBSpr = 				_viewSkin.GetSingleProperty("RMBSpr") as GameObject;
		RMBValue = 				_viewSkin.GetSingleProperty("RMBValue") as UILabel;
		Tips = 					_viewSkin.GetSingleProperty("Tips") as GameObject;
		TipsLab = 				_viewSkin.GetSingleProperty("TipsLab") as UILabel;
		BoyBtn = 				_viewSkin.GetSingleProperty("BoyBtn") as GameObject;
		GirlBtn = 				_viewSkin.GetSingleProperty("GirlBtn") as GameObject;
		BoySpr = 				_viewSkin.GetSingleProperty("BoySpr") as GameObject;
		GirlSpr = 				_viewSkin.GetSingleProperty("GirlSpr") as GameObject;
		Namebg = 				_viewSkin.GetSingleProperty ("Namebg") as GameObject;
		_bg = 					_viewSkin.GetSingleProperty ("_bg") as UISprite;
		_bgTex = 				_viewSkin.GetSingleProperty ("_bgTex") as UITexture;
		_selectPic = 			_viewSkin.GetSingleProperty ("_selectPic") as UISprite;
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
}
