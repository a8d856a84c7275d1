/*
 * Holds the controls of the game settings prefab, fetched once in the constructor from the view's
 * skin by keys equal to the field names. Most settings follow one of two shapes. The first is a
 * slider, a button and a label, as for music, sound, tuisong, shake and volume. The second is a
 * label, an XL object, a BG object and two or three sprites, as for voice, invite, friend, chat,
 * joystick and fight button. This class only looks up the references; no behaviour is attached
 * here.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// description: SetGame_view类;
/// </summary>
public class SetGameView : BaseScriptView
{
	/// <summary>
	/// Plain GameObject fields, such as _exit and _backLogin, are typed as objects rather than
	/// components, so any click hookup has to be attached elsewhere.
	/// </summary>
	public GameObject _exit;
	/// <summary>
	/// Tween component on the prefab; this class only stores the reference.
	/// </summary>
	public TweenPosition _tweenpos;
	/// <summary>
	/// First slider/button/label group. The order of the three differs between groups, so match
	/// them by name, not by position.
	/// </summary>
	public GameObject _musicbgbtn;
	public UISlider _musicbgSlider;
	public UILabel _musiclab;
	public UISlider _musicsoundSlider;
	public GameObject _musicsoundbtn;
	public UILabel _musicsoundlab;
	public UISlider _tuisongSlider;
	public GameObject _tuisongbtn;
	public UILabel _tuisonglab;
	public UILabel _ShakeLab;
	public UISlider _ShakeSlider;
	public GameObject _ShakeBtn;
	public UISlider _volumeSlider;
	public GameObject _volumebtn;
	public UILabel _VoiceLab;
	/// <summary>
	/// Voice group: label, XL, BG and three sprites, _Voicekq, _Voicegb and _Voicewifi.
	/// </summary>
	public GameObject _VoiceXl;
	public GameObject _VoiceBG;
	public UISprite _Voicekq;
	public UISprite _Voicegb;
	public UISprite _Voicewifi;
	/// <summary>
	/// Invite group. Its sprites are numbered 2 and 3, while the friend, chat, joystick and fight
	/// button groups use 1 and 2.
	/// </summary>
	public UILabel _InviteLab;
	public GameObject _InviteXL;
	public GameObject _InviteBG;
	public UISprite _Invite2;
	public UISprite _Invite3;
	public UILabel _FriendLab;
	public GameObject _FriendXL;
	public GameObject _FriendBG;
	public UISprite _Friend1;
	public UISprite _Friend2;
	public UILabel _ChatLab;
	public GameObject _ChatXL;
	public GameObject _ChatBG;
	public UISprite _Chat1;
	public UISprite _Chat2;
	/// <summary>
	/// Background texture with its alpha tween, kept as separate references.
	/// </summary>
	public UITexture _bg;
	public TweenAlpha _bgtween;
	public GameObject _backLogin;
	/// <summary>
	/// Two text labels, _QQLab and _Vers, looked up like the other controls.
	/// </summary>
	public UILabel _QQLab;
	public UILabel _Vers;
	/// <summary>
	/// Two container objects, _Box and _Box1, with no members grouped under them in this class.
	/// </summary>
	public GameObject _Box;
	public GameObject _Box1;
	/// <summary>
	/// Joystick and fight button groups repeat the label, XL, BG and two-sprite shape.
	/// </summary>
	public UILabel _JoystickLab;
	public GameObject _JoystickXL;
	public GameObject _JoystickBG;
	public UISprite _Joystick1;
	public UISprite _Joystick2;
	public UILabel _FightButtonLab;
	public GameObject _FightButtonXL;
	public GameObject _FightButtonBG;
	public UISprite _FightButton1;
	public UISprite _FightButton2;
	/// <summary>
	/// Two roots, each paired with a button sprite, _BaseBtn and _ControlBtn, and followed by two
	/// icon objects.
	/// </summary>
	public GameObject _BaseRoot;
	public GameObject _ControlRoot;
	public UISprite _BaseBtn;
	public UISprite _ControlBtn;
	public GameObject _ControlIcon;
	public GameObject _JoystickIcon;
	///构造方法，禁止修改
	public SetGameView(GameObject viewObj) : base(viewObj)
	{
		// Every lookup uses as, so a wrong key or a control of another type yields null for that
		// field without an error at construction.
		_exit = _viewSkin.GetSingleProperty("_exit") as GameObject; 
		_tweenpos = _viewSkin.GetSingleProperty("_tweenpos") as TweenPosition; 
		_musicbgbtn = _viewSkin.GetSingleProperty("_musicbgbtn") as GameObject; 
		_musicbgSlider = _viewSkin.GetSingleProperty("_musicbgSlider") as UISlider; 
		_musiclab = _viewSkin.GetSingleProperty("_musiclab") as UILabel; 
		_musicsoundSlider = _viewSkin.GetSingleProperty("_musicsoundSlider") as UISlider; 
		_musicsoundbtn = _viewSkin.GetSingleProperty("_musicsoundbtn") as GameObject; 
		_musicsoundlab = _viewSkin.GetSingleProperty("_musicsoundlab") as UILabel; 
		_tuisongSlider = _viewSkin.GetSingleProperty("_tuisongSlider") as UISlider; 
		_tuisongbtn = _viewSkin.GetSingleProperty("_tuisongbtn") as GameObject; 
		_tuisonglab = _viewSkin.GetSingleProperty("_tuisonglab") as UILabel; 
		_ShakeLab = _viewSkin.GetSingleProperty("_ShakeLab") as UILabel; 
		_ShakeSlider = _viewSkin.GetSingleProperty("_ShakeSlider") as UISlider; 
		_ShakeBtn = _viewSkin.GetSingleProperty("_ShakeBtn") as GameObject; 
		_volumeSlider = _viewSkin.GetSingleProperty("_volumeSlider") as UISlider; 
		_volumebtn = _viewSkin.GetSingleProperty("_volumebtn") as GameObject; 
		_VoiceLab = _viewSkin.GetSingleProperty("_VoiceLab") as UILabel; 
		_VoiceXl = _viewSkin.GetSingleProperty("_VoiceXl") as GameObject; 
		_VoiceBG = _viewSkin.GetSingleProperty("_VoiceBG") as GameObject; 
		_Voicekq = _viewSkin.GetSingleProperty("_Voicekq") as UISprite; 
		_Voicegb = _viewSkin.GetSingleProperty("_Voicegb") as UISprite; 
		_Voicewifi = _viewSkin.GetSingleProperty("_Voicewifi") as UISprite; 
		_InviteLab = _viewSkin.GetSingleProperty("_InviteLab") as UILabel; 
		_InviteXL = _viewSkin.GetSingleProperty("_InviteXL") as GameObject; 
		_InviteBG = _viewSkin.GetSingleProperty("_InviteBG") as GameObject; 
		_Invite2 = _viewSkin.GetSingleProperty("_Invite2") as UISprite; 
		_Invite3 = _viewSkin.GetSingleProperty("_Invite3") as UISprite; 
		_FriendLab = _viewSkin.GetSingleProperty("_FriendLab") as UILabel; 
		_FriendXL = _viewSkin.GetSingleProperty("_FriendXL") as GameObject; 
		_FriendBG = _viewSkin.GetSingleProperty("_FriendBG") as GameObject; 
		_Friend1 = _viewSkin.GetSingleProperty("_Friend1") as UISprite; 
		_Friend2 = _viewSkin.GetSingleProperty("_Friend2") as UISprite; 
		_ChatLab = _viewSkin.GetSingleProperty("_ChatLab") as UILabel; 
		_ChatXL = _viewSkin.GetSingleProperty("_ChatXL") as GameObject; 
		_ChatBG = _viewSkin.GetSingleProperty("_ChatBG") as GameObject; 
		_Chat1 = _viewSkin.GetSingleProperty("_Chat1") as UISprite; 
		_Chat2 = _viewSkin.GetSingleProperty("_Chat2") as UISprite; 
		// Unlike the rune view's sprite, _bg here is fetched as a UITexture, so the prefab entry
		// must hold that type.
		_bg = _viewSkin.GetSingleProperty("_bg") as UITexture; 
		_bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha; 
		_backLogin = _viewSkin.GetSingleProperty("_backLogin") as GameObject; 
		_QQLab = _viewSkin.GetSingleProperty("_QQLab") as UILabel; 
		_Vers = _viewSkin.GetSingleProperty("_Vers") as UILabel; 
		_Box = _viewSkin.GetSingleProperty("_Box") as GameObject; 
		_Box1 = _viewSkin.GetSingleProperty("_Box1") as GameObject; 
		_JoystickLab = _viewSkin.GetSingleProperty("_JoystickLab") as UILabel; 
		_JoystickXL = _viewSkin.GetSingleProperty("_JoystickXL") as GameObject; 
		_JoystickBG = _viewSkin.GetSingleProperty("_JoystickBG") as GameObject; 
		_Joystick1 = _viewSkin.GetSingleProperty("_Joystick1") as UISprite; 
		_Joystick2 = _viewSkin.GetSingleProperty("_Joystick2") as UISprite; 
		_FightButtonLab = _viewSkin.GetSingleProperty("_FightButtonLab") as UILabel; 
		_FightButtonXL = _viewSkin.GetSingleProperty("_FightButtonXL") as GameObject; 
		_FightButtonBG = _viewSkin.GetSingleProperty("_FightButtonBG") as GameObject; 
		_FightButton1 = _viewSkin.GetSingleProperty("_FightButton1") as UISprite; 
		_FightButton2 = _viewSkin.GetSingleProperty("_FightButton2") as UISprite; 
		// These last six controls are fetched like the rest. The constructor assigns fields only
		// and calls nothing on them.
		_BaseRoot = _viewSkin.GetSingleProperty("_BaseRoot") as GameObject; 
		_ControlRoot = _viewSkin.GetSingleProperty("_ControlRoot") as GameObject; 
		_BaseBtn = _viewSkin.GetSingleProperty("_BaseBtn") as UISprite; 
		_ControlBtn = _viewSkin.GetSingleProperty("_ControlBtn") as UISprite; 
		_ControlIcon = _viewSkin.GetSingleProperty("_ControlIcon") as GameObject; 
		_JoystickIcon = _viewSkin.GetSingleProperty("_JoystickIcon") as GameObject; 
	}
	///当脚本对应的对象被删除时调用
	public override void Dispose()
	{
		// Adds no cleanup of its own and passes straight to the base class.
		base.Dispose();
	}
}
