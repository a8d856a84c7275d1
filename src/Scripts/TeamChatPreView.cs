/*
 * Looks up a team chat row's content label, name label and voice object by name in _viewSkin;
 * Dispose only forwards to the base.
 */
using UnityEngine;
using FrameBase;

public class TeamChatPreView : BaseScriptView
{
    public UILabel _content;
    public UILabel _name;
	public GameObject _voice;
	public TeamChatPreView(GameObject viewObj)
		: base(viewObj)
	{
        _content = _viewSkin.GetSingleProperty("_content") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_voice = _viewSkin.GetSingleProperty("_voice") as GameObject;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
