using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// Rank窗体预设层
/// </summary>
public class RankSvView : BaseScriptView {
	
	/// <summary>
	/// The _item0.
	/// </summary>
	public GameObject _item0;
	
	/// <summary>
	/// The _item1.
	/// </summary>
	public GameObject _item1;
	
	/// <summary>
	/// The _item2.
	/// </summary>
	public GameObject _item2;
	
	/// <summary>
	/// The _item3.
	/// </summary>
	public GameObject _item3;
	
	/// <summary>
	/// The _item4.
	/// </summary>
	public GameObject _item4;
	
	/// <summary>
	/// The _item5.
	/// </summary>
	public GameObject _item5;
	
	/// <summary>
	/// The _item.
	/// </summary>
	public GameObject _item;
	
	/// <summary>
	/// The _wrap.
	/// </summary>
	public RankListWrap _wrap;

	/// <summary>
	/// The _scrollview.
	/// </summary>
	public UIScrollView _scrollview;
	
	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	/// <param name='viewObj'>View obj.</param>
	public RankSvView(GameObject viewObj) : base(viewObj) { 
		// Fields are fetched by name from the view skin. _item0 to _item5 are the six list rows,
		// _item is the player's own row, and _wrap and _scrollview drive scrolling.
		_item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
		_item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
		_item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
		_item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
		_item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
		_item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
		_item = _viewSkin.GetSingleProperty("_item") as GameObject;
		// _wrap is fetched as a RankListWrap component, not a GameObject.
		_wrap = _viewSkin.GetSingleProperty("_wrap") as RankListWrap;
		_scrollview = _viewSkin.GetSingleProperty("_scrollview") as UIScrollView;
	}
	
	#region 其他
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public override void Dispose() {
		// Nothing of its own to release; cleanup is left to the base view.
		base.Dispose();
	}


	#endregion
	
}
