/*
 * Holds the notice dialog's parts, fetched from the skin by name. NoticeProxy writes captions into
 * _btnLeft, _btnRight and _btnMid, shows or hides _btnL, _btnR and _btnM for each mode, and
 * resizes _bg to cover the screen.
 */
using FrameBase;
using UnityEngine;

public class NoticeView : BaseScriptView
{
    public UILabel _title;
    public UILabel _info;
    public UILabel _btnLeft;
    public UILabel _btnRight;
    public GameObject _btnL;
    public GameObject _btnR;
    public GameObject _btnM;
    public UILabel _btnMid;
    public UISprite _bg;
    public NoticeView(GameObject viewObj)
        : base(viewObj)
    {
        _title = _viewSkin.GetSingleProperty("_title") as UILabel;
        _info = _viewSkin.GetSingleProperty("_info") as UILabel;
        _btnLeft = _viewSkin.GetSingleProperty("_btnLeft") as UILabel;
        _btnRight = _viewSkin.GetSingleProperty("_btnRight") as UILabel;
        _btnL = _viewSkin.GetSingleProperty("_btnL") as GameObject;
        _btnR = _viewSkin.GetSingleProperty("_btnR") as GameObject;
        _btnM = _viewSkin.GetSingleProperty("_btnM") as GameObject;
        _btnMid = _viewSkin.GetSingleProperty("_btnMid") as UILabel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
