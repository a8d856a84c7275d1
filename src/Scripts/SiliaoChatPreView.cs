/*
 * Holds the widgets of one private-chat message row. Each field is fetched by name from _viewSkin
 * in the constructor and cast with 'as', so a missing entry or a different widget type leaves that
 * field null. SiLiaoChatPreProxy reads and writes these fields directly.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using LitJson;

public class SiLiaoChatPreView : BaseScriptView
{
	public UISprite _sprite;
	public UILabel _name;
	public UILabel _content;
	public UISprite _headspr;
	public UISprite _headframspr;
	public UISprite _sex;
	public UISprite _Voice;
	public UILabel _VoiceTime;
	public UISprite _vip;
	/// <summary>
	/// Icon that SiLiaoChatPreProxy steps through its three playing frames.
	/// </summary>
	public UISprite _playing;

	public SiLiaoChatPreView(GameObject viewObj)
		: base(viewObj)
	{
		_sprite = _viewSkin.GetSingleProperty("_sprite") as UISprite;
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_content = _viewSkin.GetSingleProperty("_content") as UILabel;
		_headspr = _viewSkin.GetSingleProperty("_headspr") as UISprite;
		_headframspr = _viewSkin.GetSingleProperty("_headframspr") as UISprite;
		_sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
		_Voice = _viewSkin.GetSingleProperty("_Voice") as UISprite;
		_VoiceTime = _viewSkin.GetSingleProperty("_VoiceTime") as UILabel;
		_vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
		_playing = _viewSkin.GetSingleProperty("_playing") as UISprite;
	}


	public override void Dispose()
	{
		base.Dispose();
	}
}
