//-----------------------------------------------------------------------------
//     此代码由工具自动生成，任何手动修改将在重新生成的时候被覆盖
//-----------------------------------------------------------------------------
using UnityEngine;
using FrameBase;
/// <summary>
/// Holds references to the fight screen's widgets. Each is fetched from the view skin by a string
/// key equal to the field name, and they are public so other code can drive them directly.
/// </summary>
public class FightMainView : BaseScriptView
{
    public UILabel _time;
    public UISprite _speed;
    public UnityEngine.GameObject _mapPanel;
    public UnityEngine.GameObject _rankPanel;
    public UnityEngine.GameObject _bullet;
    public UILabel _bulletCount;
    public UnityEngine.GameObject _back;
    public UILabel _wifi;
    public UnityEngine.GameObject _buffPanel;
    public UISprite _Gun;
    public UISprite _gunbg;
    public UISprite _landmine;
    public UILabel _landCount;
    public UISprite _bulletCD;
    public UnityEngine.GameObject _hudPanel;
    public UITexture _hit;
    /// <summary>
    /// _this is looked up from the skin like every other widget; it is not set to the view's own
    /// object.
    /// </summary>
    public UnityEngine.GameObject _this;
    public UILabel _KillLab;
    public UISprite _bg;
    public UnityEngine.Transform _bulletRoot;
    public UnityEngine.GameObject _templent;
    public UISprite _wifiIcon;
    public UITexture _map;
    public UILabel _LabRank;
    public UILabel _LabKill;
    public UnityEngine.Transform _BottomLeftRoot;
    /// <summary>
    /// The tween and its background object are fetched by separate keys, so they can be bound to
    /// different skin entries.
    /// </summary>
    public TweenAlpha _RedWifiTween;
    public UnityEngine.GameObject _RedWifiTweenBG;
    /// <summary>
    /// The base constructor runs first and supplies _viewSkin. Each lookup uses an `as` cast, so an
    /// entry of another component type leaves its field null instead of throwing.
    /// </summary>
    public FightMainView(GameObject viewObj)
              :base(viewObj)
    {
        // The key strings are what bind each field. Renaming a field without changing its key
        // keeps the old binding, and changing only a key moves the field to a different skin
        // entry.
        _time = _viewSkin.GetSingleProperty("_time") as UILabel;
        _speed  = _viewSkin.GetSingleProperty("_speed") as UISprite;
        _mapPanel  = _viewSkin.GetSingleProperty("_mapPanel") as UnityEngine.GameObject;
        _rankPanel = _viewSkin.GetSingleProperty("_rankPanel") as UnityEngine.GameObject;
        _bullet  = _viewSkin.GetSingleProperty("_bullet") as UnityEngine.GameObject;
        _bulletCount  = _viewSkin.GetSingleProperty("_bulletCount") as UILabel;
        _back  = _viewSkin.GetSingleProperty("_back") as UnityEngine.GameObject;
        _wifi  = _viewSkin.GetSingleProperty("_wifi") as UILabel;
        _buffPanel  = _viewSkin.GetSingleProperty("_buffPanel") as UnityEngine.GameObject;
        _Gun  = _viewSkin.GetSingleProperty("_Gun") as UISprite;
        _gunbg  = _viewSkin.GetSingleProperty("_gunbg") as UISprite;
        _landmine  = _viewSkin.GetSingleProperty("_landmine") as UISprite;
        _landCount  = _viewSkin.GetSingleProperty("_landCount") as UILabel;
        _bulletCD  = _viewSkin.GetSingleProperty("_bulletCD") as UISprite;
        _hudPanel  = _viewSkin.GetSingleProperty("_hudPanel") as UnityEngine.GameObject;
        _hit  = _viewSkin.GetSingleProperty("_hit") as UITexture;
        _this  = _viewSkin.GetSingleProperty("_this") as UnityEngine.GameObject;
        _KillLab = _viewSkin.GetSingleProperty("_KillLab") as UILabel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bulletRoot = _viewSkin.GetSingleProperty("_bulletRoot") as UnityEngine.Transform;
        _templent = _viewSkin.GetSingleProperty("_templent") as UnityEngine.GameObject;
        _wifiIcon = _viewSkin.GetSingleProperty("_wifiIcon") as UISprite;
        _map = _viewSkin.GetSingleProperty("_map") as UITexture;
        _LabRank = _viewSkin.GetSingleProperty("_LabRank") as UILabel;
        _LabKill = _viewSkin.GetSingleProperty("_LabKill") as UILabel;
        _BottomLeftRoot = _viewSkin.GetSingleProperty("_BottomLeftRoot") as UnityEngine.Transform;
        _RedWifiTween = _viewSkin.GetSingleProperty("_RedWifiTween") as TweenAlpha;
        _RedWifiTweenBG = _viewSkin.GetSingleProperty("_RedWifiTweenBG") as UnityEngine.GameObject;
    }
    /// <summary>
    /// Nothing here is released or nulled; only the base cleanup runs, so the widget fields keep
    /// their references after disposal.
    /// </summary>
    public override void Dispose()
    {

        base.Dispose();
    }
}
