/*
 * Holds one chat entry's widgets: name, content label and sprite, head, frame, voice, sex, vip and
 * playing markers, and the root object. Each is fetched by name from the view skin with an `as`
 * cast, so a missing or wrong-typed entry stays null. Dispose only defers to the base.
 */
using UnityEngine;

public class ChatPreView : BaseScriptView
{
	public UILabel NameLab;
	public UILabel ContentLab;
	public UISprite ContentSpr;
	public UISprite HeadBtn;
	public UISprite Headframe;
	public UISprite Voice;
	public UISprite _sex;
	public GameObject _this;
	public UISprite _vip;
	public UISprite _playing;
	public ChatPreView(GameObject viewObj):base(viewObj)
	{
		NameLab = 			_viewSkin.GetSingleProperty("NameLab") as UILabel;
		ContentLab = 		_viewSkin.GetSingleProperty("ContentLab")as UILabel;
		ContentSpr = 		_viewSkin.GetSingleProperty("ContentSpr")as UISprite;
		HeadBtn = 			_viewSkin.GetSingleProperty("HeadBtn")as UISprite;
		Headframe =	 		_viewSkin.GetSingleProperty("Headframe")as UISprite;
		Voice =				_viewSkin.GetSingleProperty("Voice")as UISprite;
		_sex =				_viewSkin.GetSingleProperty("_sex")as UISprite;
		_this = 			_viewSkin.GetSingleProperty ("_this") as GameObject;
		_vip = 				_viewSkin.GetSingleProperty ("_vip") as UISprite;
		_playing = 			_viewSkin.GetSingleProperty ("_playing") as UISprite;
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
}
