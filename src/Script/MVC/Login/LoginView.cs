/*
 * Binds the login screen's widgets from the skin by property name. These are the account and
 * password inputs with the start button, the update progress bar and label, and the registration
 * panel with its id input, two password inputs, close button and error marker. The rest are the
 * message panel with its icon, text and buttons, an editor server object, and the logo, background
 * and _TG images. Each lookup is cast with as, so a property that is missing or of another type
 * leaves its field null.
 */
using UnityEngine;
using FrameBase;

public class LoginView : BaseScriptView {

	public UIInput userIdInput;
	public GameObject start;
	public GameObject loginRoot;
	public GameObject updateRoot;
	public UISprite bar;
	public UILabel updateLabel;
	public UITexture bg;
	public GameObject rigisterButton;
	public GameObject rigisterCommitButton;
	public UILabel buttonName;
	public UIInput passInput;
	public GameObject rigisterRoot;
	public GameObject rigisterClose;
	public UIInput rigisterIdInput;
	public UIInput rigisterPassWord;
	public UIInput rigisterPassWord2;
	public GameObject rigisterPassWordError;
	public GameObject msgChoose;
	public UISprite msgIcon;
	public GameObject msgRoot;
	public GameObject msgClose;
	public GameObject openMsgBtn;
	public UISprite rigisterBg;
	public GameObject editorServer;
	public UILabel msgInfo;
    public GameObject _this;
    public UITexture _logo;
    public UISprite _TG;
	/// <summary>
	/// Property names must match the skin exactly and are read as spelled here, including names
	/// such as rigisterButton and _TG.
	/// </summary>
	public LoginView (GameObject viewObj) : base(viewObj){
		userIdInput = _viewSkin.GetSingleProperty("userIdInput") as UIInput;
		start = _viewSkin.GetSingleProperty("start") as GameObject;
		loginRoot = _viewSkin.GetSingleProperty("loginRoot") as GameObject;
		updateRoot = _viewSkin.GetSingleProperty("updateRoot") as GameObject;
		bar = _viewSkin.GetSingleProperty("bar") as UISprite;
		updateLabel = _viewSkin.GetSingleProperty("updateLabel") as UILabel;
		bg = _viewSkin.GetSingleProperty("bg") as UITexture;
		rigisterButton = _viewSkin.GetSingleProperty("rigisterButton") as GameObject;
		rigisterCommitButton = _viewSkin.GetSingleProperty("rigisterCommitButton") as GameObject;
		buttonName = _viewSkin.GetSingleProperty("buttonName") as UILabel;
		passInput = _viewSkin.GetSingleProperty("passInput") as UIInput;
		rigisterRoot = _viewSkin.GetSingleProperty("rigisterRoot") as GameObject;
		rigisterClose = _viewSkin.GetSingleProperty("rigisterClose") as GameObject;
		rigisterIdInput = _viewSkin.GetSingleProperty("rigisterIdInput") as UIInput;
		rigisterPassWord = _viewSkin.GetSingleProperty("rigisterPassWord") as UIInput;
		rigisterPassWord2 = _viewSkin.GetSingleProperty("rigisterPassWord2") as UIInput;
		rigisterPassWordError = _viewSkin.GetSingleProperty("rigisterPassWordError") as GameObject;
		msgChoose = _viewSkin.GetSingleProperty("msgChoose") as GameObject;
		msgIcon = _viewSkin.GetSingleProperty("msgIcon") as UISprite;
		msgRoot = _viewSkin.GetSingleProperty("msgRoot") as GameObject;
		msgClose = _viewSkin.GetSingleProperty("msgClose") as GameObject;
		openMsgBtn = _viewSkin.GetSingleProperty("openMsgBtn") as GameObject;
		rigisterBg = _viewSkin.GetSingleProperty("rigisterBg") as UISprite;
		editorServer = _viewSkin.GetSingleProperty("editorServer") as GameObject;
		msgInfo = _viewSkin.GetSingleProperty("msgInfo") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _logo = _viewSkin.GetSingleProperty("_logo") as UITexture;
        _TG = _viewSkin.GetSingleProperty("_TG") as UISprite;
	}
	
	public override void Dispose(){
		base.Dispose ();
	}
}
