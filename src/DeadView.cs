/*
 * Wraps a view object from the skin. The constructor looks up each UI element by a key equal to
 * its field name and casts it to the expected NGUI or GameObject type. Dispose only defers to the
 * base class.
 */
using FrameBase;
using UnityEngine;

public class DeadView : BaseScriptView
{
    public GameObject _DJExit;
    public UILabel _reLiveLab;
    public UILabel _DJKilledMen;
    public UILabel _DJlong;
    public UILabel _DJbestLong;
    public GameObject _DaoJuBG;
    public GameObject _FightBG;
    public UILabel _FightkillLab;
    public UISprite _bg;
    public UISprite _bg1;
    public UISprite _bg2;
    public UISprite _bg3;
    public UILabel _LabBest;
    public DeadView(GameObject viewObj)
        : base(viewObj)
    {
        // Because of the "as" casts, a missing key or a wrong type leaves the field null instead
        // of throwing.
        _DJExit = _viewSkin.GetSingleProperty("_DJExit") as GameObject;
        _reLiveLab = _viewSkin.GetSingleProperty("_reLiveLab") as UILabel;
        _DJKilledMen = _viewSkin.GetSingleProperty("_DJKilledMen") as UILabel;
        _DJlong = _viewSkin.GetSingleProperty("_DJlong") as UILabel;
        _DJbestLong = _viewSkin.GetSingleProperty("_DJbestLong") as UILabel;
        _DaoJuBG = _viewSkin.GetSingleProperty("_DaoJuBG") as GameObject;
        _FightBG = _viewSkin.GetSingleProperty("_FightBG") as GameObject;
        _FightkillLab = _viewSkin.GetSingleProperty("_FightkillLab") as UILabel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bg1 = _viewSkin.GetSingleProperty("_bg1") as UISprite;
        _bg2 = _viewSkin.GetSingleProperty("_bg2") as UISprite;
        _bg3 = _viewSkin.GetSingleProperty("_bg3") as UISprite;
        _LabBest = _viewSkin.GetSingleProperty("_LabBest") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
