/*
 * Holds references to the widgets of the month-card and supreme-card panel so other code can show,
 * hide and fill them. The constructor looks up each widget once, by a key equal to its field name,
 * through the base view's skin, and casts it to the expected NGUI or Unity type. Most fields come
 * in two matching groups, one prefixed _Month and one prefixed _Long (with _MidBtn, _MidBtnLab and
 * _longRed in the second group), plus the shared background sprite and its alpha and position
 * tweens.
 */
using UnityEngine;

/// <summary>
/// 月卡/至尊卡界面 (AllCardPanel)
/// </summary>
public class AllCardView : BaseScriptView
{
    public UISprite _bg;
    public TweenAlpha _bgTween;
    public TweenPosition _TweenPos;
    public UILabel _MonthDayLab;
    public GameObject _MonthNoGet;
    public UILabel _MonthNoGetLab;
    public GameObject _MonthGetBG;
    public GameObject _MonthPayBtn;
    public UISprite _MonthMidBtn;
    public UILabel _MonthMidLab;
    public UISprite _MonthRenewGet;
    public UILabel _MonthRenewGetLab;
    public GameObject _MonthRed;
    public GameObject _RedewMonthRed;
    public GameObject _MonthEffectBG;
    public UISprite _MonthSpr;
    public UISprite _MonthSpr1;
    public UILabel _MonthLab;
    public UILabel _MonthLab1;
    public GameObject _LongNoGet;
    public UILabel _LongNoGetLab;
    public GameObject _LongGetBG;
    public UISprite _MidBtn;
    public UILabel _MidBtnLab;
    public GameObject _longRed;
    public GameObject _LongEffectBG;
    public UISprite _LongSpr;
    public UISprite _LongSpr1;
    public UILabel _LongLab;
    public UILabel _LongLab1;
    public Transform _MM;
    public Transform _LL;

    /// <summary>
    /// Each key string must match the property name stored in the skin, so renaming a field or a
    /// skin entry means changing both. The as-cast gives null rather than throwing when an entry is
    /// missing or holds another type, so a mismatch shows up only later, when the field is used.
    /// </summary>
    public AllCardView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bgTween = _viewSkin.GetSingleProperty("_bgTween") as TweenAlpha;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        _MonthDayLab = _viewSkin.GetSingleProperty("_MonthDayLab") as UILabel;
        _MonthNoGet = _viewSkin.GetSingleProperty("_MonthNoGet") as GameObject;
        _MonthNoGetLab = _viewSkin.GetSingleProperty("_MonthNoGetLab") as UILabel;
        _MonthGetBG = _viewSkin.GetSingleProperty("_MonthGetBG") as GameObject;
        _MonthPayBtn = _viewSkin.GetSingleProperty("_MonthPayBtn") as GameObject;
        _MonthMidBtn = _viewSkin.GetSingleProperty("_MonthMidBtn") as UISprite;
        _MonthMidLab = _viewSkin.GetSingleProperty("_MonthMidLab") as UILabel;
        _MonthRenewGet = _viewSkin.GetSingleProperty("_MonthRenewGet") as UISprite;
        _MonthRenewGetLab = _viewSkin.GetSingleProperty("_MonthRenewGetLab") as UILabel;
        _MonthRed = _viewSkin.GetSingleProperty("_MonthRed") as GameObject;
        _RedewMonthRed = _viewSkin.GetSingleProperty("_RedewMonthRed") as GameObject;
        _MonthEffectBG = _viewSkin.GetSingleProperty("_MonthEffectBG") as GameObject;
        _MonthSpr = _viewSkin.GetSingleProperty("_MonthSpr") as UISprite;
        _MonthSpr1 = _viewSkin.GetSingleProperty("_MonthSpr1") as UISprite;
        _MonthLab = _viewSkin.GetSingleProperty("_MonthLab") as UILabel;
        _MonthLab1 = _viewSkin.GetSingleProperty("_MonthLab1") as UILabel;
        _LongNoGet = _viewSkin.GetSingleProperty("_LongNoGet") as GameObject;
        _LongNoGetLab = _viewSkin.GetSingleProperty("_LongNoGetLab") as UILabel;
        _LongGetBG = _viewSkin.GetSingleProperty("_LongGetBG") as GameObject;
        _MidBtn = _viewSkin.GetSingleProperty("_MidBtn") as UISprite;
        _MidBtnLab = _viewSkin.GetSingleProperty("_MidBtnLab") as UILabel;
        _longRed = _viewSkin.GetSingleProperty("_longRed") as GameObject;
        _LongEffectBG = _viewSkin.GetSingleProperty("_LongEffectBG") as GameObject;
        _LongSpr = _viewSkin.GetSingleProperty("_LongSpr") as UISprite;
        _LongSpr1 = _viewSkin.GetSingleProperty("_LongSpr1") as UISprite;
        _LongLab = _viewSkin.GetSingleProperty("_LongLab") as UILabel;
        _LongLab1 = _viewSkin.GetSingleProperty("_LongLab1") as UILabel;
        _MM = _viewSkin.GetSingleProperty("_MM") as Transform;
        _LL = _viewSkin.GetSingleProperty("_LL") as Transform;
    }

    /// <summary>
    /// Only the base view's disposal runs here; the looked-up widget fields are left as they are.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
