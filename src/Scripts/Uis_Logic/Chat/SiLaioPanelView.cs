/*
 * Holds the private chat panel's widgets: the conversation list's scroll view and grid, the
 * message scroll view, table and scrollbar, and the input with its send and voice buttons. It also
 * holds a box, the voice backdrop, and three transforms named as right, left and row containers.
 * Each field is fetched from the skin under the same name as the field, and an as cast leaves it
 * null when the property has another type.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class SiLaioPanelView : BaseScriptView
{
    public UIScrollView _scrollViewList;
	public UIGrid _gridList;
	public UIScrollView _scrollViewContent;
	public UITable _gridContent;
	public UIInput _input;
	public GameObject _sendBtn;
	public UIScrollBar _scrollbar;
	public Transform _RightContainer;
	public Transform _LeftContainer;
	public Transform _ChatPreContainer;
    public GameObject _VoiceBtn;
    public GameObject _box;
    public GameObject _voiceBG;

    public SiLaioPanelView(GameObject viewObj):base(viewObj)
    {
        _scrollViewList = _viewSkin.GetSingleProperty("_scrollViewList") as UIScrollView;
        _gridList       = _viewSkin.GetSingleProperty("_gridList")       as UIGrid;
        _gridContent    = _viewSkin.GetSingleProperty("_gridContent")    as UITable;
        _input          = _viewSkin.GetSingleProperty("_input")          as UIInput;
        _sendBtn        = _viewSkin.GetSingleProperty("_sendBtn")        as GameObject;
        _scrollbar      = _viewSkin.GetSingleProperty("_scrollbar")      as UIScrollBar;
        _RightContainer = _viewSkin.GetSingleProperty("_RightContainer") as Transform;
        _LeftContainer  = _viewSkin.GetSingleProperty("_LeftContainer")  as Transform;
        _ChatPreContainer = _viewSkin.GetSingleProperty("_ChatPreContainer") as Transform;
        _VoiceBtn          = _viewSkin.GetSingleProperty("_VoiceBtn")          as GameObject;
        _box              = _viewSkin.GetSingleProperty("_box")              as GameObject;
        _scrollViewContent = _viewSkin.GetSingleProperty("_scrollViewContent") as UIScrollView;
        _voiceBG = _viewSkin.GetSingleProperty("_voiceBG") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
