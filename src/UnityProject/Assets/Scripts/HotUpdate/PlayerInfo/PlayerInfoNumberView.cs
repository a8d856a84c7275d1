/*
 * Holds references to the numbers sub-panel's widgets: three tab buttons with their labels, the
 * three matching content roots, several stat labels, and grade sprites with a label.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class PlayerInfoNumberView : BaseScriptView
{
    public UISprite _MyNumBtn;
    public UILabel _MyNumBtnLab;

    public UISprite _MySeasonBtn;
    public UILabel _MySeasonBtnLab;

    public UISprite _MyRecordBtn;
    public UILabel _MyRecordBtnLab;

    public GameObject _NumberBG;
    public GameObject _SeasonBG;
    public GameObject _RecordBG;

    public UILabel _TwoLab;
    public UILabel _ThreeLab;
    public UILabel _FourLab;
    public UILabel _FiveLab;
    public UILabel _SexLab;


    public UISprite _GradeSpr;
    public UILabel _GradeLab;
    public UISprite _GradeRankSpr;




    /// <summary>
    /// Looks up each widget by name in the skin with GetSingleProperty and casts it with "as", so a
    /// missing or wrong-typed entry leaves that field null instead of throwing.
    /// </summary>
    public PlayerInfoNumberView(GameObject viewObj) :
        base(viewObj)
    {


        _MyNumBtn = _viewSkin.GetSingleProperty("_MyNumBtn") as UISprite;
        _MyNumBtnLab = _viewSkin.GetSingleProperty("_MyNumBtnLab") as UILabel;

        _MySeasonBtn = _viewSkin.GetSingleProperty("_MySeasonBtn") as UISprite;
        _MySeasonBtnLab = _viewSkin.GetSingleProperty("_MySeasonBtnLab") as UILabel;

        _MyRecordBtn = _viewSkin.GetSingleProperty("_MyRecordBtn") as UISprite;
        _MyRecordBtnLab = _viewSkin.GetSingleProperty("_MyRecordBtnLab") as UILabel;

        _NumberBG = _viewSkin.GetSingleProperty("_NumberBG") as GameObject;
        _SeasonBG = _viewSkin.GetSingleProperty("_SeasonBG") as GameObject;
        _RecordBG = _viewSkin.GetSingleProperty("_RecordBG") as GameObject;



        _TwoLab = _viewSkin.GetSingleProperty("_TwoLab") as UILabel;
        _ThreeLab = _viewSkin.GetSingleProperty("_ThreeLab") as UILabel;
        _FourLab = _viewSkin.GetSingleProperty("_FourLab") as UILabel;
        _FiveLab = _viewSkin.GetSingleProperty("_FiveLab") as UILabel;
        _SexLab = _viewSkin.GetSingleProperty("_SexLab") as UILabel;

        _GradeSpr = _viewSkin.GetSingleProperty("_GradeSpr") as UISprite;
        _GradeLab = _viewSkin.GetSingleProperty("_GradeLab") as UILabel;
        _GradeRankSpr = _viewSkin.GetSingleProperty("_GradeRankSpr") as UISprite;

    }


    /// <summary>
    /// Adds no cleanup of its own and defers entirely to the base class.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }



}
