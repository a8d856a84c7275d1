/*
 * Holds the controls of the rune selection prefab: a background, five item slots, three panels,
 * twelve labels and a description background. They are looked up once in the constructor from the
 * view's skin, by a key equal to each field's name. The proxy reads these fields directly, so the
 * keys must match the prefab's registered names.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// description: SelectRune_view类;
/// </summary>
public class SelectRuneView : BaseScriptView
{
	#region
	/// <summary>
	/// Stretched to the screen by the proxy and closes the view when clicked.
	/// </summary>
	public UISprite _bg;
	public GameObject _item0;
	public GameObject _item1;
	public GameObject _item2;
	public GameObject _item3;
	public GameObject _item4;
	/// <summary>
	/// The proxy sets these three panels' depths relative to _thisPanel each time it opens.
	/// </summary>
	public UIPanel _ScrollView;
	public UIPanel _thisPanel;
	public UIPanel _desPanel;
	/// <summary>
	/// Twelve labels, copied in order into the proxy's label array.
	/// </summary>
	public UILabel _label0;
	public UILabel _label1;
	public UILabel _label2;
	public UILabel _label3;
	public UILabel _label4;
	public UILabel _label5;
	public UILabel _label6;
	public UILabel _label7;
	public UILabel _label8;
	public UILabel _label9;
	public UILabel _label10;
	public UILabel _label11;
	/// <summary>
	/// Its height is recomputed from the number of shown labels.
	/// </summary>
	public UISprite _desbg;

	#endregion
	///构造方法，禁止修改
	public SelectRuneView(GameObject viewObj) : base(viewObj)
	{
		// Each lookup is cast with as, so a missing key or a control of another type leaves the
		// field null instead of throwing.
		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite; 
		_item0 = _viewSkin.GetSingleProperty("_item0") as GameObject; 
		_item1 = _viewSkin.GetSingleProperty("_item1") as GameObject; 
		_item2 = _viewSkin.GetSingleProperty("_item2") as GameObject; 
		_item3 = _viewSkin.GetSingleProperty("_item3") as GameObject; 
		_item4 = _viewSkin.GetSingleProperty("_item4") as GameObject; 
		_ScrollView = _viewSkin.GetSingleProperty("_ScrollView") as UIPanel; 
		_thisPanel = _viewSkin.GetSingleProperty("_thisPanel") as UIPanel; 
		_desPanel = _viewSkin.GetSingleProperty("_desPanel") as UIPanel; 
		_label0 = _viewSkin.GetSingleProperty("_label0") as UILabel; 
		_label1 = _viewSkin.GetSingleProperty("_label1") as UILabel; 
		_label2 = _viewSkin.GetSingleProperty("_label2") as UILabel; 
		_label3 = _viewSkin.GetSingleProperty("_label3") as UILabel; 
		_label4 = _viewSkin.GetSingleProperty("_label4") as UILabel; 
		_label5 = _viewSkin.GetSingleProperty("_label5") as UILabel; 
		_label6 = _viewSkin.GetSingleProperty("_label6") as UILabel; 
		_label7 = _viewSkin.GetSingleProperty("_label7") as UILabel; 
		_label8 = _viewSkin.GetSingleProperty("_label8") as UILabel; 
		_label9 = _viewSkin.GetSingleProperty("_label9") as UILabel; 
		_label10 = _viewSkin.GetSingleProperty("_label10") as UILabel; 
		_label11 = _viewSkin.GetSingleProperty("_label11") as UILabel; 
		_desbg = _viewSkin.GetSingleProperty("_desbg") as UISprite; 
	}
	///当脚本对应的对象被删除时调用
	public override void Dispose()
	{
		// No fields are released here; cleanup is left to the base class.
		base.Dispose();
	}
}
