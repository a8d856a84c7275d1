/*
 * Binds the search panel's result row, search input, search button, user id label and copy button
 * by name from the view skin, for InviteProxy to use.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class InviteView : BaseScriptView
{
	public GameObject _item;
	public UIInput _searchlab; //搜索框
	public GameObject _searchbtn; //搜索按钮
	public UILabel _uselab; //用户号
	public GameObject _copybtn; //拷贝用户号到剪切板

	public InviteView(GameObject viewObj)
		: base(viewObj)
	{
		_item = _viewSkin.GetSingleProperty("_item") as GameObject;
		_searchlab = _viewSkin.GetSingleProperty("_searchlab") as UIInput;
		_searchbtn = _viewSkin.GetSingleProperty("_searchbtn") as GameObject;
		_uselab = _viewSkin.GetSingleProperty("_uselab") as UILabel;
		_copybtn = _viewSkin.GetSingleProperty("_copybtn") as GameObject;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
