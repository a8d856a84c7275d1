/*
 * Holds widget references for a social profile panel: the buttons, labels and sprites that the
 * panel's controller fills and wires. The constructor looks up each field in _viewSkin by a key
 * equal to its name and casts with as, so a missing entry or a component of another type leaves
 * that field null without an error.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class SocialInfoView : BaseScriptView
{
    public GameObject _infobtn;
    public GameObject _recordbtn;
    public UILabel _popularityLab;
    public UILabel _fensiLab;

    public UISprite _headspr;
    public UISprite _headframespr;
    public UISprite _sex;
    public UILabel _name;
    public UISprite _grade;
    public UILabel _local;
    public UILabel _sign;
    public UISprite _gzbtn;
    public UILabel _gzLab;
    public GameObject _chat;
    public GameObject _flower;
    public GameObject _cancelgzBG;
    public GameObject _cancelgzBtn;
    public GameObject _InfoBtn;

    public GameObject _black;

    /// <summary>
    /// _infobtn and _InfoBtn are separate keys that differ only in case, so each must exist under
    /// its own spelling in the skin.
    /// </summary>
    public SocialInfoView(GameObject viewObj)
        : base(viewObj)
    {
        _infobtn = _viewSkin.GetSingleProperty("_infobtn") as GameObject;
        _recordbtn = _viewSkin.GetSingleProperty("_recordbtn") as GameObject;
        _popularityLab = _viewSkin.GetSingleProperty("_popularityLab") as UILabel;
        _fensiLab = _viewSkin.GetSingleProperty("_fensiLab") as UILabel;

        _headspr = _viewSkin.GetSingleProperty("_headspr") as UISprite;
        _headframespr = _viewSkin.GetSingleProperty("_headframespr") as UISprite;
        _sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _grade = _viewSkin.GetSingleProperty("_grade") as UISprite;
        _local = _viewSkin.GetSingleProperty("_local") as UILabel;
        _sign = _viewSkin.GetSingleProperty("_sign") as UILabel;
        _gzbtn = _viewSkin.GetSingleProperty("_gzbtn") as UISprite;
        _gzLab = _viewSkin.GetSingleProperty("_gzLab") as UILabel;
        _chat = _viewSkin.GetSingleProperty("_chat") as GameObject;
        _flower = _viewSkin.GetSingleProperty("_flower") as GameObject;
        _cancelgzBG = _viewSkin.GetSingleProperty("_cancelgzBG") as GameObject;
        _cancelgzBtn = _viewSkin.GetSingleProperty("_cancelgzBtn") as GameObject;
        _InfoBtn = _viewSkin.GetSingleProperty("_InfoBtn") as GameObject;
        _black = _viewSkin.GetSingleProperty("_black") as GameObject;
    }

    /// <summary>
    /// Only forwards to the base; the fields keep their references.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
