/*
 * Binds the activity panel's widgets from the view skin. These are the background texture, the
 * button and mission scroll views with their grids, and the description, time and title labels.
 * They also include the panel with its alpha and position tweens, the close button and two parent
 * transforms.
 */
using UnityEngine;

public class ActivityPanelView : BaseScriptView
{
    public UITexture _bg;          //   /Panel/bg
    public UIScrollView _btnSv;   //   /Panel/btnview
    public UIGrid _btngrid;       //   /Panel/btnview/btngrid
    public UIScrollView _missonSv;//   /Panel/missonview
    public UIGrid _missongrid;     //  /Panel/missonview/missongrid
    public UILabel _des;          //   /Panel/ad/label
    public UILabel _time;           //  /Panel/ad/act_remaining_Textbmfont
    public UIPanel _thispanel;      //  /Panel_noreward
    /// <summary>
    /// The panel and both of its tweens are bound from the same node, as the path comments show.
    /// </summary>
    public TweenAlpha _bgtween;    //   /Panel_noreward
    public TweenPosition _tweenpos;//   /Panel_noreward
    public GameObject _Exit;       //   /Panel_noreward/Closebtn
    public Transform _btnparent;    //  /Panel/btnview/btn完成
    public Transform _missonparent;  // Panel/missonview/misson完成
    public UILabel _LabelActTime;       //  /Panel/Act_Remainin_label/act_remaining_Textbmfont
    public UILabel _LabelActDes;     //  /Panel/ad/label/act_poup_label
    public UILabel _LabTitle;       //   /Panel/Label_activity_title/label_title

    
    // Use this for initialization
    public ActivityPanelView(GameObject viewObj)
        : base(viewObj)
    {
        // Fields are looked up by their own names. An as cast yields null when an entry is missing
        // or has another type, so a renamed skin entry shows up later as a null field.
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _btnSv = _viewSkin.GetSingleProperty("_btnSv") as UIScrollView;
        _btngrid = _viewSkin.GetSingleProperty("_btngrid") as UIGrid;
        _missonSv = _viewSkin.GetSingleProperty("_missonSv") as UIScrollView;
        _missongrid = _viewSkin.GetSingleProperty("_missongrid") as UIGrid;
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _time = _viewSkin.GetSingleProperty("_time") as UILabel;

        _thispanel = _viewSkin.GetSingleProperty("_thispanel") as UIPanel;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
        _tweenpos = _viewSkin.GetSingleProperty("_tweenpos") as TweenPosition;
        _Exit = _viewSkin.GetSingleProperty("_Exit") as GameObject;
        _btnparent = _viewSkin.GetSingleProperty("_btnparent") as Transform;
        _missonparent = _viewSkin.GetSingleProperty("_missonparent") as Transform;
        _LabelActTime = _viewSkin.GetSingleProperty("_LabelActTime") as UILabel;
        _LabelActDes = _viewSkin.GetSingleProperty("_LabelActDes") as UILabel;
        _LabTitle = _viewSkin.GetSingleProperty("_LabTitle") as UILabel;
    }

    // 注销函数 请不要修改
    public override void Dispose()
    {
        base.Dispose();
    }
}
