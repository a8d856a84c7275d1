/*
 * Gathers the widgets of a team-fight HUD screen into public fields so that other code can read
 * and drive them. The constructor passes the view object to the base class. It then fetches each
 * widget from _viewSkin by a string key that matches the field name and casts it with as, so an
 * object of another type ends up as null instead of throwing. Nothing in this class writes these
 * fields again after construction, so any field whose lookup failed stays null for callers.
 * Dispose adds no cleanup beyond the base class.
 */
using UnityEngine;

public class TeamFightMainView : BaseScriptView
{
    /// <summary>
    /// All of the public fields below are filled once by the constructor. Assigning one from
    /// outside replaces the widget the skin supplied.
    /// </summary>
    public UILabel _time;

    public UISprite _speed;

    public UISprite _speedSpr;

    public GameObject _mapPanel;

    public GameObject _rankPanel;

    public GameObject _bullet;

    public UILabel _bulletCount;

    public UISprite _bulletCD;

    public UISprite _Gun;

    public UISprite _Gunbg;

    public GameObject _rankBtn;

    public GameObject _buffPanel;

    public UISprite _hsspr;

    public UISprite _zsspr;

    public UILabel _zskillLab;

    public UILabel _hskillLab;

    public UILabel _hsRemainBlood;

    public UILabel _zsRemainBlood;

    public UILabel _remaintime;

    public GameObject _Remaintimebg;

    public UISprite _landmine;

    public UILabel _landCount;

    public UILabel _nowLength;

    public UILabel _Deathlab;

    public UILabel _KillLab;

	public GameObject _hudPanel;

	public UISprite _sendVoice;

	public UISprite _receiveVoice;

    public GameObject _radarPanel;

	public GameObject _JiheBtn;

	public GameObject _FangYuBtn;

    public UITexture _hit;

	public GameObject _this;

	public UISprite _bg;
	
	public UITexture _map;

    public GameObject _quickChatPanel;

    public GameObject _chatBtn;

    /// <summary>
    /// This field is a Transform rather than a sprite or GameObject, so the skin entry under this
    /// key must hold a Transform for the cast to succeed.
    /// </summary>
    public Transform _bulletRoot;

    public GameObject _templent;

    public UISprite _hsDenSpr;

    public UILabel _hsValue;

    public UISprite _zsDenSpr;

    public UILabel _zsValue;
	
	public GameObject _SetBtn;

	/// <summary>
	/// These four fields are typed as TweenAlpha, so the skin must store the tween component itself
	/// under each key, not the GameObject that carries it.
	/// </summary>
	public TweenAlpha _hshit;

	public TweenAlpha _zshit;

	public TweenAlpha _hsdenhit;

	public TweenAlpha _zsdenhit;
    
    public UISprite _wifiIcon;

    /// <summary>
    /// This is another Transform-typed field, filled by the same cast rule as _bulletRoot.
    /// </summary>
    public Transform _BottomLeftRoot;
    public TweenAlpha _RedWifiTween;

    public GameObject _RedWifiTweenBG;

    /// <summary>
    /// The base constructor runs first with viewObj, and it must leave _viewSkin ready, because
    /// every lookup below reads it.
    /// </summary>
    public TeamFightMainView(GameObject viewObj)
        : base(viewObj)
    {
        // Each key is spelled exactly like the field it fills. If a field is renamed without
        // renaming the skin entry, or the entry holds another type, as yields null here instead of
        // raising an error.
        _time = _viewSkin.GetSingleProperty("_time") as UILabel;
        _speed = _viewSkin.GetSingleProperty("_speed") as UISprite;
        _speedSpr = _viewSkin.GetSingleProperty("_speedSpr") as UISprite;
        _mapPanel = _viewSkin.GetSingleProperty("_mapPanel") as GameObject;
        _rankPanel = _viewSkin.GetSingleProperty("_rankPanel") as GameObject;
        _bullet = _viewSkin.GetSingleProperty("_bullet") as GameObject;
        _bulletCount = _viewSkin.GetSingleProperty("_bulletCount") as UILabel;
        _bulletCD = _viewSkin.GetSingleProperty("_bulletCD") as UISprite;
        _Gun = _viewSkin.GetSingleProperty("_Gun") as UISprite;
        _Gunbg = _viewSkin.GetSingleProperty("_Gunbg") as UISprite;
        _rankBtn = _viewSkin.GetSingleProperty("_rankBtn") as GameObject;
        _buffPanel = _viewSkin.GetSingleProperty("_buffPanel") as GameObject;
        _hsspr = _viewSkin.GetSingleProperty("_hsspr") as UISprite;
        _zsspr = _viewSkin.GetSingleProperty("_zsspr") as UISprite;
        _zskillLab = _viewSkin.GetSingleProperty("_zskillLab") as UILabel;
        _hskillLab = _viewSkin.GetSingleProperty("_hskillLab") as UILabel;
        _hsRemainBlood = _viewSkin.GetSingleProperty("_hsRemainBlood") as UILabel;
        _zsRemainBlood = _viewSkin.GetSingleProperty("_zsRemainBlood") as UILabel;
        _remaintime = _viewSkin.GetSingleProperty("_remaintime") as UILabel;
        _Remaintimebg = _viewSkin.GetSingleProperty("_Remaintimebg") as GameObject;
        _landmine = _viewSkin.GetSingleProperty("_landmine") as UISprite;
        _landCount = _viewSkin.GetSingleProperty("_landCount") as UILabel;
        _nowLength = _viewSkin.GetSingleProperty("_nowLength") as UILabel;
        _Deathlab = _viewSkin.GetSingleProperty("_Deathlab") as UILabel;
        _KillLab = _viewSkin.GetSingleProperty("_KillLab") as UILabel;
        _hudPanel = _viewSkin.GetSingleProperty("_hudPanel") as GameObject;
        _sendVoice = _viewSkin.GetSingleProperty("_sendVoice") as UISprite;
        _receiveVoice = _viewSkin.GetSingleProperty("_receiveVoice") as UISprite;
        _radarPanel = _viewSkin.GetSingleProperty("_radarPanel") as GameObject;
		_JiheBtn = _viewSkin.GetSingleProperty("_JiheBtn") as GameObject;
		_FangYuBtn = _viewSkin.GetSingleProperty("_FangYuBtn") as GameObject;
		_hit = _viewSkin.GetSingleProperty("_hit") as UITexture;
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
		_map = _viewSkin.GetSingleProperty("_map") as UITexture;
        _quickChatPanel = _viewSkin.GetSingleProperty("_quickChatPanel") as GameObject;
        _chatBtn = _viewSkin.GetSingleProperty("_chatBtn") as GameObject;
        _bulletRoot = _viewSkin.GetSingleProperty("_bulletRoot") as Transform;
        _templent = _viewSkin.GetSingleProperty("_templent") as GameObject;
        _hsDenSpr = _viewSkin.GetSingleProperty("_hsDenSpr") as UISprite;
        _hsValue = _viewSkin.GetSingleProperty("_hsValue") as UILabel;
        _zsDenSpr = _viewSkin.GetSingleProperty("_zsDenSpr") as UISprite;
        _zsValue = _viewSkin.GetSingleProperty("_zsValue") as UILabel;
		// The extra spacing on this line changes nothing; it is the same lookup-and-cast pattern
		// as the others.
		_SetBtn				= _viewSkin.GetSingleProperty("_SetBtn") as GameObject;
		_hshit = _viewSkin.GetSingleProperty("_hshit") as TweenAlpha;
		_zshit = _viewSkin.GetSingleProperty("_zshit") as TweenAlpha;
		_hsdenhit = _viewSkin.GetSingleProperty ("_hsdenhit") as TweenAlpha;
		_zsdenhit = _viewSkin.GetSingleProperty ("_zsdenhit") as TweenAlpha;
        _wifiIcon = _viewSkin.GetSingleProperty("_wifiIcon") as UISprite;
        _BottomLeftRoot = _viewSkin.GetSingleProperty("_BottomLeftRoot") as Transform;
        _RedWifiTween = _viewSkin.GetSingleProperty("_RedWifiTween") as TweenAlpha;
        _RedWifiTweenBG = _viewSkin.GetSingleProperty("_RedWifiTweenBG") as GameObject;
    }


    /// <summary>
    /// The widget fields keep their references after base.Dispose runs, because this override
    /// clears none of them.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
