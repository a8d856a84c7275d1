/*
 * Holds the widgets of the fight HUD skin. The constructor fills each public field once, fetching
 * the skin entry whose key is the field's own name through _viewSkin.GetSingleProperty. Each
 * result is cast with `as`, so an entry that is missing or of another type leaves its field null
 * instead of throwing. Other code reads and drives these fields directly. This class only binds
 * them and keeps no state of its own.
 */
using UnityEngine;

public class FightEatView : BaseScriptView {
	public UILabel _topdes;
	public GameObject _mapPanel;
	public GameObject _buffPanel;
	public UISprite _Gun;
	public UISprite _Gunbg;
	public UILabel _kill;
	public UILabel _live;
	public UISprite _wifiIcon;
	public UILabel _wifi;
	public UISprite _speed;
	public UISprite _bullet;
	public UILabel _bulletcount;
	public UISprite _landmine;
	public UILabel _landmineCount;
	public UITexture _hit;
	public UITexture _bg;
	public GameObject _hudPanel;
	public GameObject _bulletRoot;
	public MeshRenderer _map;
	public GameObject _templent;
	public UILabel _Length;
	
	public UISprite _miniMapInner;
	public UISprite _miniMapOutter;
	
	public Transform _BottomLeftRoot;
	public GameObject _SetBtn;
	
	/// <summary>
	/// The skin must already be built by the base constructor, because every lookup below reads
	/// _viewSkin. The key strings must match the skin's entries exactly.
	/// </summary>
	public FightEatView(GameObject viewObj):base(viewObj)
	{
		_topdes = _viewSkin.GetSingleProperty("_topdes") as UILabel;
		_mapPanel = _viewSkin.GetSingleProperty("_mapPanel") as GameObject;
		_buffPanel = _viewSkin.GetSingleProperty("_buffPanel") as GameObject;
		_Gun = _viewSkin.GetSingleProperty("_Gun") as UISprite;
		_Gunbg = _viewSkin.GetSingleProperty("_Gunbg") as UISprite;
		_kill = _viewSkin.GetSingleProperty("_kill") as UILabel;
		_live = _viewSkin.GetSingleProperty("_live") as UILabel;
		_wifiIcon = _viewSkin.GetSingleProperty("_wifiIcon") as UISprite;
		_wifi = _viewSkin.GetSingleProperty("_wifi") as UILabel;
		_speed = _viewSkin.GetSingleProperty("_speed") as UISprite;
		_bullet = _viewSkin.GetSingleProperty("_bullet") as UISprite;
		_bulletcount = _viewSkin.GetSingleProperty("_bulletcount") as UILabel;
		_landmine = _viewSkin.GetSingleProperty("_landmine") as UISprite;
		_landmineCount = _viewSkin.GetSingleProperty("_landmineCount") as UILabel;
		_hit = _viewSkin.GetSingleProperty("_hit") as UITexture;
		_bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
		_hudPanel = _viewSkin.GetSingleProperty("_hudPanel") as GameObject;
		_bulletRoot = _viewSkin.GetSingleProperty("_bulletRoot") as GameObject;
		_map = _viewSkin.GetSingleProperty("_map") as MeshRenderer;
		_templent = _viewSkin.GetSingleProperty("_templent") as GameObject;
		_Length = _viewSkin.GetSingleProperty("_Length") as UILabel;
		
		_miniMapInner = _viewSkin.GetSingleProperty("_miniMapInner") as UISprite;
		_miniMapOutter = _viewSkin.GetSingleProperty("_miniMapOutter") as UISprite;
		// _livePar and _liveTween are declared below the constructor. C# field order does not
		// matter, so they are filled here like the others.
		_livePar = _viewSkin.GetSingleProperty("_livePar") as GameObject;
		_liveTween = _viewSkin.GetSingleProperty("_liveTween") as TweenScale;
		
		_BottomLeftRoot = _viewSkin.GetSingleProperty("_BottomLeftRoot") as Transform;
		_SetBtn = _viewSkin.GetSingleProperty("_SetBtn") as GameObject;
		_RedWifiTween = _viewSkin.GetSingleProperty("_RedWifiTween")as TweenAlpha;
		
		_RedWifiTweenBG = _viewSkin.GetSingleProperty("_RedWifiTweenBG") as GameObject;
	}
	/// <summary>
	/// These four fields are filled by the constructor above like the rest, even though they are
	/// declared after it.
	/// </summary>
	public TweenScale _liveTween;
	public GameObject _livePar;
	public TweenAlpha _RedWifiTween;
	public GameObject _RedWifiTweenBG;
	/// <summary>
	/// Adds nothing beyond the base teardown. The fields keep their references until the object is
	/// collected.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
	}
}
