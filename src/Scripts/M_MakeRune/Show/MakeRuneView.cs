/*
 * Binds the widgets of the rune crafting book by name. The constructor pulls each field from
 * _viewSkin.GetSingleProperty with an as cast, so a missing entry or one of the wrong type leaves
 * that field null instead of throwing. Each column has its own scroll view, grid, arrow sprite and
 * label, plus 16 cell roots that MakeRuneProxy wraps in cell proxies. _EffectBG is the parent of
 * the page-turn effect, and _spnum shows the essence count.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// 界面静态创建类
/// </summary>
public class MakeRuneView : BaseScriptView
{
    public UILabel _spnum;
    public UIScrollView _liftSv;
    public UIGrid _liftgrid;
    /// <summary>
    /// The arrow sprite names are swapped by MakeRuneProxy to show whether the arrow can turn
    /// further.
    /// </summary>
    public UISprite _liftbtn;
    public UILabel _liftlab;
    public UIScrollView _rightSv;
    public UIGrid _rightgrid;
    public UISprite _rightbtn;
    public UILabel _rightlab;
    /// <summary>
    /// Exactly 16 left cell roots, matching the 16-slot left array in MakeRuneProxy.
    /// </summary>
    public GameObject _lItem0;
    public GameObject _lItem1;
    public GameObject _lItem2;
    public GameObject _lItem3;
    public GameObject _lItem4;
    public GameObject _lItem5;
    public GameObject _lItem6;
    public GameObject _lItem7;
    public GameObject _lItem8;
    public GameObject _lItem9;
    public GameObject _lItem10;
    public GameObject _lItem11;
    public GameObject _lItem12;
    public GameObject _lItem13;
    public GameObject _lItem14;
    public GameObject _lItem15;
    /// <summary>
    /// Exactly 16 right cell roots, matching the 16-slot right array.
    /// </summary>
    public GameObject _RItem0;
    public GameObject _RItem1;
    public GameObject _RItem2;
    public GameObject _RItem3;
    public GameObject _RItem4;
    public GameObject _RItem5;
    public GameObject _RItem6;
    public GameObject _RItem7;
    public GameObject _RItem8;
    public GameObject _RItem9;
    public GameObject _RItem10;
    public GameObject _RItem11;
    public GameObject _RItem12;
    public GameObject _RItem13;
    public GameObject _RItem14;
    public GameObject _RItem15;
    /// <summary>
    /// Hidden by MakeRuneProxy at init.
    /// </summary>
    public GameObject _add;
    public GameObject _EffectBG;


    /// <summary>
    /// 构造函数
    /// </summary>
    public MakeRuneView(GameObject viewObj) : base(viewObj)
    {
        // Each key must match the field's name in the skin; a mismatch leaves that field null, and
        // the failure only shows when the field is first used.
        _spnum = _viewSkin.GetSingleProperty("_spnum") as UILabel;
        _liftSv = _viewSkin.GetSingleProperty("_liftSv") as UIScrollView;
        _liftgrid = _viewSkin.GetSingleProperty("_liftgrid") as UIGrid;
        _liftbtn = _viewSkin.GetSingleProperty("_liftbtn") as UISprite;
        _liftlab = _viewSkin.GetSingleProperty("_liftlab") as UILabel;
        _rightSv = _viewSkin.GetSingleProperty("_rightSv") as UIScrollView;
        _rightgrid = _viewSkin.GetSingleProperty("_rightgrid") as UIGrid;
        _rightbtn = _viewSkin.GetSingleProperty("_rightbtn") as UISprite;
        _rightlab = _viewSkin.GetSingleProperty("_rightlab") as UILabel;
        _lItem0 = _viewSkin.GetSingleProperty("_lItem0") as GameObject;
        _lItem1 = _viewSkin.GetSingleProperty("_lItem1") as GameObject;
        _lItem2 = _viewSkin.GetSingleProperty("_lItem2") as GameObject;
        _lItem3 = _viewSkin.GetSingleProperty("_lItem3") as GameObject;
        _lItem4 = _viewSkin.GetSingleProperty("_lItem4") as GameObject;
        _lItem5 = _viewSkin.GetSingleProperty("_lItem5") as GameObject;
        _lItem6 = _viewSkin.GetSingleProperty("_lItem6") as GameObject;
        _lItem7 = _viewSkin.GetSingleProperty("_lItem7") as GameObject;
        _lItem8 = _viewSkin.GetSingleProperty("_lItem8") as GameObject;
        _lItem9 = _viewSkin.GetSingleProperty("_lItem9") as GameObject;
        _lItem10 = _viewSkin.GetSingleProperty("_lItem10") as GameObject;
        _lItem11 = _viewSkin.GetSingleProperty("_lItem11") as GameObject;
        _lItem12 = _viewSkin.GetSingleProperty("_lItem12") as GameObject;
        _lItem13 = _viewSkin.GetSingleProperty("_lItem13") as GameObject;
        _lItem14 = _viewSkin.GetSingleProperty("_lItem14") as GameObject;
        _lItem15 = _viewSkin.GetSingleProperty("_lItem15") as GameObject;
        _RItem0 = _viewSkin.GetSingleProperty("_RItem0") as GameObject;
        _RItem1 = _viewSkin.GetSingleProperty("_RItem1") as GameObject;
        _RItem2 = _viewSkin.GetSingleProperty("_RItem2") as GameObject;
        _RItem3 = _viewSkin.GetSingleProperty("_RItem3") as GameObject;
        _RItem4 = _viewSkin.GetSingleProperty("_RItem4") as GameObject;
        _RItem5 = _viewSkin.GetSingleProperty("_RItem5") as GameObject;
        _RItem6 = _viewSkin.GetSingleProperty("_RItem6") as GameObject;
        _RItem7 = _viewSkin.GetSingleProperty("_RItem7") as GameObject;
        _RItem8 = _viewSkin.GetSingleProperty("_RItem8") as GameObject;
        _RItem9 = _viewSkin.GetSingleProperty("_RItem9") as GameObject;
        _RItem10 = _viewSkin.GetSingleProperty("_RItem10") as GameObject;
        _RItem11 = _viewSkin.GetSingleProperty("_RItem11") as GameObject;
        _RItem12 = _viewSkin.GetSingleProperty("_RItem12") as GameObject;
        _RItem13 = _viewSkin.GetSingleProperty("_RItem13") as GameObject;
        _RItem14 = _viewSkin.GetSingleProperty("_RItem14") as GameObject;
        _RItem15 = _viewSkin.GetSingleProperty("_RItem15") as GameObject;
        _add = _viewSkin.GetSingleProperty("_add") as GameObject;
        _EffectBG = _viewSkin.GetSingleProperty("_EffectBG") as GameObject;

    }

    /// <summary>
    /// Only defers to the base; no field is released here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
  }
}
