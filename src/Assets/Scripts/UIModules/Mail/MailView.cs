/*
 * Holds the widgets of the main mail window: buttons, scroll views, panels, tweens, a MailWrap,
 * five item slots and some marker objects. The constructor fetches each one from the view skin by
 * a name matching its field. Because each lookup uses an as-cast, an entry of a different type
 * leaves its field null rather than throwing.
 */
using UnityEngine;

public class MailView : BaseScriptView {
    public GameObject ExitMailBtn;
    public UIScrollView ScrollView;
    public GameObject OneKeyDeleteBtn;
    public GameObject OneKeyGetBtn;
    /// <summary>
    /// The ClickMail-prefixed members are a separate group of panel, grid, labels, buttons and
    /// scroll view.
    /// </summary>
    public UIPanel     ClickMailPanel;
    public GameObject ClickMailGrid;
	public UILabel ClickMailNameLab;
    public UILabel ClickMailContentLab;
    public GameObject ClickMailGetGoodsBtn;
    public GameObject ClickMailDelectMailBtn;
    public GameObject ExitClickMailBtn;
    /// <summary>
    /// Typed as MailWrap even though its name says grid, so the skin entry must carry a MailWrap.
    /// </summary>
    public MailWrap MailGrid;
	/// <summary>
	/// Tween components are fetched like the other widgets and are not started here.
	/// </summary>
	public TweenPosition _TweenPos;
	public UITexture bg;
	public TweenAlpha bgtween;
	/// <summary>
	/// Five item slots here, against six in MailSVView.
	/// </summary>
	public GameObject _item0;
	public GameObject _item1;
	public GameObject _item2;
	public GameObject _item3;
	public GameObject _item4;
	public UIGrid _grid;
	/// <summary>
	/// Plain GameObjects with no component type, fetched like the buttons.
	/// </summary>
	public GameObject _HaveAward;
	public GameObject _HaveAward1;
	public GameObject _isNull;
    public UIScrollView ClickMailSv;
    public UIPanel ClickMailSVPanel;

	public MailView(GameObject viewObj):base(viewObj)
	{
        ExitMailBtn = _viewSkin.GetSingleProperty("ExitMailBtn") as GameObject;
        ScrollView = _viewSkin.GetSingleProperty("ScrollView") as UIScrollView;
        OneKeyDeleteBtn = _viewSkin.GetSingleProperty("OneKeyDeleteBtn") as GameObject;
        OneKeyGetBtn = _viewSkin.GetSingleProperty("OneKeyGetBtn") as GameObject;
        ClickMailPanel = _viewSkin.GetSingleProperty("ClickMailPanel") as UIPanel;
        ClickMailGrid = _viewSkin.GetSingleProperty("ClickMailGrid") as GameObject;
        ClickMailNameLab = _viewSkin.GetSingleProperty("ClickMailNameLab") as UILabel;
        ClickMailContentLab = _viewSkin.GetSingleProperty("ClickMailContentLab") as UILabel;
        ClickMailGetGoodsBtn = _viewSkin.GetSingleProperty("ClickMailGetGoodsBtn") as GameObject;
        ClickMailDelectMailBtn = _viewSkin.GetSingleProperty("ClickMailDelectMailBtn") as GameObject;
        ExitClickMailBtn = _viewSkin.GetSingleProperty("ExitClickMailBtn") as GameObject;
        MailGrid = _viewSkin.GetSingleProperty("MailGrid") as MailWrap;
		_TweenPos=_viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
		bg=_viewSkin.GetSingleProperty("bg") as UITexture;
		bgtween=_viewSkin.GetSingleProperty("bgtween") as TweenAlpha;
		_item0=_viewSkin.GetSingleProperty("_item0") as GameObject;
		_item1=_viewSkin.GetSingleProperty("_item1") as GameObject;
		_item2=_viewSkin.GetSingleProperty("_item2") as GameObject;
		_item3=_viewSkin.GetSingleProperty("_item3") as GameObject;
		_item4=_viewSkin.GetSingleProperty("_item4") as GameObject;
		_grid=_viewSkin.GetSingleProperty("_grid") as UIGrid;
		_HaveAward=_viewSkin.GetSingleProperty("_HaveAward") as GameObject;
		_HaveAward1=_viewSkin.GetSingleProperty("_HaveAward1") as GameObject;
		_isNull=_viewSkin.GetSingleProperty("_isNull") as GameObject;
        ClickMailSv = _viewSkin.GetSingleProperty("ClickMailSv") as UIScrollView;
        ClickMailSVPanel = _viewSkin.GetSingleProperty("ClickMailSVPanel") as UIPanel;
	}
	
	public override void Dispose () 
	{
		base.Dispose ();
	}
}
