/*
 * Holds the widgets of the social screen: the exit button, the tab buttons with their labels, a
 * page object per tab, an info area, a position tween and a background texture with its alpha
 * tween. The constructor fetches each one from _viewSkin by a string key; the key must equal the
 * name registered in the skin, and a missing name or a wrong type leaves the field null through
 * the as cast. The proxy that owns this view reads these public fields directly.
 */
using DG.Tweening;
using FrameBase;
using UnityEngine;

public class SocialView : BaseScriptView
{
	public GameObject ExitBtn;
	public UISprite TuiJianBtn;
	public UISprite GuanZhuBtn;
	public UISprite FenSiBtn;
	public UISprite BlackListBtn;
	public UISprite InviteBtn;
	public UILabel TuiJianLab;
	public UILabel GuanZhuLab;
	public UILabel FenSiLab;
	public UILabel BlackLab;
	public UILabel InviteLab;
	public GameObject TuiJian;
	public GameObject GuanZhu;
	public GameObject FenSi;
	public GameObject BlackList;
	public GameObject Invite;
	public GameObject Info;
	public TweenPosition TweenPos;
    public UITexture _bg;
    public TweenAlpha _bgtween;
    public SocialView(GameObject viewObj) : base(viewObj)
	{
		ExitBtn = _viewSkin.GetSingleProperty("ExitBtn") as GameObject;
		TuiJianBtn = _viewSkin.GetSingleProperty("TuiJianBtn") as UISprite;
		GuanZhuBtn = _viewSkin.GetSingleProperty("GuanZhuBtn") as UISprite;
		FenSiBtn = _viewSkin.GetSingleProperty("FenSiBtn") as UISprite;
		BlackListBtn = _viewSkin.GetSingleProperty("BlackListBtn") as UISprite;
		InviteBtn = _viewSkin.GetSingleProperty("InviteBtn") as UISprite;
		TuiJianLab = _viewSkin.GetSingleProperty("TuiJianLab") as UILabel;
		GuanZhuLab = _viewSkin.GetSingleProperty("GuanZhuLab") as UILabel;
		FenSiLab = _viewSkin.GetSingleProperty("FenSiLab") as UILabel;
		BlackLab = _viewSkin.GetSingleProperty("BlackLab") as UILabel;
		InviteLab = _viewSkin.GetSingleProperty("InviteLab") as UILabel;
		TuiJian = _viewSkin.GetSingleProperty("TuiJian") as GameObject;
		GuanZhu = _viewSkin.GetSingleProperty("GuanZhu") as GameObject;
		FenSi = _viewSkin.GetSingleProperty("FenSi") as GameObject;
		BlackList = _viewSkin.GetSingleProperty("BlackList") as GameObject;
		Invite = _viewSkin.GetSingleProperty("Invite") as GameObject;
		Info = _viewSkin.GetSingleProperty("Info") as GameObject;
		TweenPos = _viewSkin.GetSingleProperty("TweenPos") as TweenPosition;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
    }
	/// <summary>
	/// Only passes through to the base disposal; the widget fields are not cleared here.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
	}
}
