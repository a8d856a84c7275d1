/*
 * Holds the matching screen's widget references, each looked up by name from the view skin when
 * the view is constructed; beyond that lookup the class has no behaviour of its own.
 */
using UnityEngine;
using Protocol;

public class MatchingView : BaseScriptView
{
    /// <summary>
    /// Five team slot objects, looked up under the keys _item0 to _item4.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _matchingBtn;
    public GameObject _back;

    public UILabel _matchState;


    public GameObject _matchFriendPanel;


    public GameObject _matchingReadyPanel;
    public UILabel _matchingReadyLabel;
    public TweenPosition _TweenPos;
    public UITexture _bg;
    public TweenAlpha _bgtween;

    public GameObject _teamchatbtn;

    public UIScrollView _Scrollview;

    public UIGrid _grid;

    public GameObject _teambgbtn;

    public Transform _teampres;

    public UIScrollBar _ScrollBar;

    public GameObject _TeamPre0;

    public GameObject _TeamPre1;

    public GameObject _ExitRuning;
    /// <summary>
    /// Each field is fetched with GetSingleProperty using a key identical to the field name, so
    /// renaming a field means renaming the skin key too. The as casts leave a field null when the
    /// key is missing or holds an object of another type.
    /// </summary>
    public MatchingView(GameObject viewObj)
        : base(viewObj)
    {
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _matchingBtn = _viewSkin.GetSingleProperty("_matchingBtn") as GameObject;
        _back = _viewSkin.GetSingleProperty("_back") as GameObject;
        _matchState = _viewSkin.GetSingleProperty("_matchState") as UILabel;
        _matchFriendPanel = _viewSkin.GetSingleProperty("_matchFriendPanel") as GameObject;
        _matchingReadyPanel = _viewSkin.GetSingleProperty("_matchingReadyPanel") as GameObject;
        _matchingReadyLabel = _viewSkin.GetSingleProperty("_matchingReadyLabel") as UILabel;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;

        _teamchatbtn = _viewSkin.GetSingleProperty("_teamchatbtn") as GameObject;

        _Scrollview = _viewSkin.GetSingleProperty("_Scrollview") as UIScrollView;

        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;

        _teambgbtn = _viewSkin.GetSingleProperty("_teambgbtn") as GameObject;

        _teampres = _viewSkin.GetSingleProperty("_teampres") as Transform;

        _ScrollBar = _viewSkin.GetSingleProperty("_ScrollBar") as UIScrollBar;

        _TeamPre0 = _viewSkin.GetSingleProperty("_TeamPre0") as GameObject;

        _TeamPre1 = _viewSkin.GetSingleProperty("_TeamPre1") as GameObject;

        _ExitRuning = _viewSkin.GetSingleProperty("_ExitRuning") as GameObject;
    }

    /// <summary>
    /// Adds nothing to the base disposal; the widget fields are not cleared here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
