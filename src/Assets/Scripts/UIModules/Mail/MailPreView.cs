/*
 * Wraps a mail-row GameObject and resolves the row's sprite and five labels by name from the view
 * skin.
 */
using UnityEngine;

public class MailPreView : BaseScriptView {
	/// <summary>
	/// Background sprite of the row; MailPreProxy also registers the row click on its GameObject
	/// and tints it white or grey.
	/// </summary>
	public UISprite _this;
    public UILabel _mailnameLab;
	public UILabel _mailContentLab;
	public UILabel _isreader;
    public UILabel _creattime;
    public UILabel _endtime;

	public MailPreView(GameObject viewObj):base(viewObj)
	{
		_this = _viewSkin.GetSingleProperty("_this") as UISprite;
        _mailnameLab = _viewSkin.GetSingleProperty("_mailnameLab") as UILabel;
		_mailContentLab = _viewSkin.GetSingleProperty("_mailContentLab") as UILabel;
		_isreader = _viewSkin.GetSingleProperty("_isreader") as UILabel;
        _creattime = _viewSkin.GetSingleProperty("_creattime") as UILabel;
        _endtime = _viewSkin.GetSingleProperty("_endtime") as UILabel;
	}
	
	public override void Dispose () 
	{
		base.Dispose ();
	}
}
