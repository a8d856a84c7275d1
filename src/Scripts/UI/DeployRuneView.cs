using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// 布阵界面预设层
/// </summary>
public class DeployRuneView : BaseScriptView {
	
	/// <summary>
	/// The _leftbtn.
	/// </summary>
	public GameObject _leftbtn;
	
	/// <summary>
	/// The _rightbtn.
	/// </summary>
	public GameObject _rightbtn;
	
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
	/// The _bg.
	/// </summary>
	public UISprite _bg;
	
	/// <summary>
	/// The _box.
	/// </summary>
	public GameObject _box;
	
	/// <summary>
	/// The _item0box.
	/// </summary>
	public GameObject _item0box;
	
	/// <summary>
	/// The _item1box.
	/// </summary>
	public GameObject _item1box;
	
	/// <summary>
	/// The _item2box.
	/// </summary>
	public GameObject _item2box;
	
	/// <summary>
	/// The _item3box.
	/// </summary>
	public GameObject _item3box;
	
	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	/// <param name='viewObj'>View obj.</param>
	public DeployRuneView(GameObject viewObj) : base(viewObj) { 
		// Each field is looked up by name in the view skin. Because of the "as" cast, a missing
		// name or a component of another type leaves the field null instead of throwing.
		_leftbtn = _viewSkin.GetSingleProperty("_leftbtn") as GameObject;
		_rightbtn = _viewSkin.GetSingleProperty("_rightbtn") as GameObject;
		_item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
		_item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
		_item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
		_item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
		// _bg is cast to UISprite; the other entries are fetched as GameObject.
		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
		_box = _viewSkin.GetSingleProperty("_box") as GameObject;
		_item0box = _viewSkin.GetSingleProperty("_item0box") as GameObject;
		_item1box = _viewSkin.GetSingleProperty("_item1box") as GameObject;
		_item2box = _viewSkin.GetSingleProperty("_item2box") as GameObject;
		_item3box = _viewSkin.GetSingleProperty("_item3box") as GameObject;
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
