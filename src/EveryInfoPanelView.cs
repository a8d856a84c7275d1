/*
 * Looks up the widgets of a player-info panel by name from the view skin and exposes them as
 * public fields: avatar, name, sex, location, flower and popularity labels, signature, and the
 * add-friend, chat and send-flower buttons.
 */
using UnityEngine;

public class EveryInfoPanelView : BaseScriptView {
	public UISprite _face, _frame;
	public GameObject _exit;
	public UILabel _name;
	public UISprite _sex;
	public UILabel _local;
	public GameObject _detailInfo;

	public UILabel _flower;
	public UILabel _popular;
	public UILabel _sign;

	public UISprite _addFriendBtn;
	public GameObject _chatBtn, _sendFlowerBtn;
	public UILabel _AddFriendLab;

	public UISprite _bg;
	public GameObject _black;

	public UILabel _LabPopu, _LabFenS, _LabChat, _LabSendF;

	/// <summary>
	/// Each field is a cast lookup, so a missing name or a widget of the wrong type leaves that
	/// field null.
	/// </summary>
	public EveryInfoPanelView( GameObject viewObj)
            : base(viewObj) {
		_face = _viewSkin.GetSingleProperty("_face") as UISprite;
		_frame = _viewSkin.GetSingleProperty("_frame") as UISprite;
		_exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
		_local = _viewSkin.GetSingleProperty("_local") as UILabel;
		_detailInfo = _viewSkin.GetSingleProperty("_detailInfo") as GameObject;
		_flower = _viewSkin.GetSingleProperty("_flower") as UILabel;
		_popular = _viewSkin.GetSingleProperty("_popular") as UILabel;
		_sign = _viewSkin.GetSingleProperty("_sign") as UILabel;
		_addFriendBtn = _viewSkin.GetSingleProperty("_addFriendBtn") as UISprite;
		_chatBtn = _viewSkin.GetSingleProperty("_chatBtn") as GameObject;
		_sendFlowerBtn = _viewSkin.GetSingleProperty("_sendFlowerBtn") as GameObject;
		_AddFriendLab = _viewSkin.GetSingleProperty("_AddFriendLab") as UILabel;
		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
		_black = _viewSkin.GetSingleProperty("_black") as GameObject;

		_LabPopu = _viewSkin.GetSingleProperty("_LabPopu") as UILabel;
		_LabFenS = _viewSkin.GetSingleProperty("_LabFenS") as UILabel;
		_LabChat = _viewSkin.GetSingleProperty("_LabChat") as UILabel;
		_LabSendF = _viewSkin.GetSingleProperty("_LabSendF") as UILabel;

	}
	
	/// <summary>
	/// Adds no cleanup of its own; the cached widget references are left to the base class.
	/// </summary>
	public override void Dispose(){
		base.Dispose();
	}
}
