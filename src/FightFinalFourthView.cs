/*
 * Holds references to the widgets of one UI panel: labels for several scores, a grade label pair,
 * a grade slider sprite, the back, again and share objects, and background pieces. The constructor
 * fills every field by asking the base view's skin for a property whose key string equals the
 * field's name. Nothing here sets text or wires events. Other code reads these public fields after
 * construction.
 */
using UnityEngine;
using FrameBase;

public class FightFinalFourthView : BaseScriptView
{
    public UILabel _AddScore;
    public Transform _AddScoreBG;
    public UILabel _JCBG;
    public UILabel _jcScore;
    public UILabel _BXBG;
    public UILabel _bxScore;
    public UILabel _CHBG;
    public UILabel _chScore;
    public UILabel _GradeScore;
    public UILabel _GradeName;
    public UILabel _GradeName1;
    public UISprite _GradeSlider;
    public GameObject _GradeBG;
    public GameObject _back;
    public GameObject _again;
    public GameObject _share;
    public UISprite _gradeSpr;
    public GameObject _this;
    public GameObject _bg;
    public GameObject _DXBG;
    public UILabel _dxScore;
    public UILabel _RankP;
    public UILabel _best;
    public Transform _bestBG;
    public UISprite _newbest;
    public UISprite _allbg;
    /// <summary>
    /// Each lookup uses an as cast. A key missing from the skin, or bound to a different component
    /// type, leaves that field null instead of throwing, so callers should expect null fields.
    /// </summary>
    public FightFinalFourthView(GameObject viewObj)
        : base(viewObj)
    {
        // Keys are plain string literals. Renaming a field does not rename its key, so the two
        // must be kept matching by hand.
        _AddScore = _viewSkin.GetSingleProperty("_AddScore") as UILabel;
        _AddScoreBG = _viewSkin.GetSingleProperty("_AddScoreBG") as Transform;
        _JCBG = _viewSkin.GetSingleProperty("_JCBG") as UILabel;
        _jcScore = _viewSkin.GetSingleProperty("_jcScore") as UILabel;
        _BXBG = _viewSkin.GetSingleProperty("_BXBG") as UILabel;
        _bxScore = _viewSkin.GetSingleProperty("_bxScore") as UILabel;
        _CHBG = _viewSkin.GetSingleProperty("_CHBG") as UILabel;
        _chScore = _viewSkin.GetSingleProperty("_chScore") as UILabel;
        _GradeScore = _viewSkin.GetSingleProperty("_GradeScore") as UILabel;
        _GradeName = _viewSkin.GetSingleProperty("_GradeName") as UILabel;
        _GradeName1 = _viewSkin.GetSingleProperty("_GradeName1") as UILabel;
        _GradeSlider = _viewSkin.GetSingleProperty("_GradeSlider") as UISprite;
        _GradeBG = _viewSkin.GetSingleProperty("_GradeBG") as GameObject;
        _back = _viewSkin.GetSingleProperty("_back") as GameObject;
        _again = _viewSkin.GetSingleProperty("_again") as GameObject;
        _share = _viewSkin.GetSingleProperty("_share") as GameObject;
        _gradeSpr = _viewSkin.GetSingleProperty("_gradeSpr") as UISprite;
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _bg = _viewSkin.GetSingleProperty("_bg") as GameObject;
        _DXBG = _viewSkin.GetSingleProperty("_DXBG") as GameObject;
        _dxScore = _viewSkin.GetSingleProperty("_dxScore") as UILabel;
        _RankP = _viewSkin.GetSingleProperty("_RankP") as UILabel;
        _best = _viewSkin.GetSingleProperty("_best") as UILabel;
        _bestBG = _viewSkin.GetSingleProperty("_bestBG") as Transform;
        _newbest = _viewSkin.GetSingleProperty("_newbest") as UISprite;
        _allbg = _viewSkin.GetSingleProperty("_allbg") as UISprite;
    }
    /// <summary>
    /// Adds no cleanup of its own, and the widget fields set in the constructor are not cleared
    /// here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
