/*
 * Binds the avatar window's widgets by name from the view skin. These are the two tab sprites and
 * labels, the preview with face and frame sprites, name and description, the change button, twelve
 * slot roots, the scroll view and grid, the window panel and the background. ChangeHeadProxy reads
 * and drives all of these fields, and this class holds no logic of its own.
 */
using UnityEngine;

public class ChangeHeadView : BaseScriptView {

	public UISprite _frame;
	
	public UISprite _head;
	
	public UILabel _frameLab;
	
	public UILabel _headLab;

	public GameObject _exit;

	public GameObject _clickbg;
	
	public UISprite _clickfaceSpr;
	
	public GameObject _clickblack;
	
	public UISprite _clickframeSpr;
	
	public UILabel _clickname;
	
	public UILabel _clickdes;

	public GameObject _clickChange;

	/// <summary>
	/// Slot roots 0 to 11. ChangeHeadProxy wraps each one in a ChangePresProxy, so their count must
	/// match its twelve-entry slot array.
	/// </summary>
	public GameObject _item0;

	public GameObject _item1;

	public GameObject _item2;

	public GameObject _item3;

	public GameObject _item4;

	public GameObject _item5;

	public GameObject _item6;

	public GameObject _item7;

	public GameObject _item8;

	public GameObject _item9;

	public GameObject _item10;

	public GameObject _item11;

	public UIScrollView _sv;

	public UIGrid _grid;

	public UIPanel _thisPanel;

	public UISprite _bg;

	public UILabel _LabUse;

	/// <summary>
	/// Each lookup goes through GetSingleProperty with an as cast, so an entry of a different type
	/// becomes null rather than throwing.
	/// </summary>
	public ChangeHeadView(GameObject viewObj):base(viewObj){
		_frame = _viewSkin.GetSingleProperty("_frame") as UISprite;
		
		_head = _viewSkin.GetSingleProperty("_head") as UISprite;
		
		_frameLab = _viewSkin.GetSingleProperty("_frameLab") as UILabel;
		
		_headLab = _viewSkin.GetSingleProperty("_headLab") as UILabel;

		_exit = _viewSkin.GetSingleProperty("_exit") as GameObject;

		_clickbg = _viewSkin.GetSingleProperty("_clickbg") as GameObject;
		
		_clickfaceSpr = _viewSkin.GetSingleProperty("_clickfaceSpr") as UISprite;
		
		_clickblack = _viewSkin.GetSingleProperty("_clickblack") as GameObject;
		
		_clickframeSpr = _viewSkin.GetSingleProperty("_clickframeSpr") as UISprite;
		
		_clickname = _viewSkin.GetSingleProperty("_clickname") as UILabel;
		
		_clickdes = _viewSkin.GetSingleProperty("_clickdes") as UILabel;

		_clickChange = _viewSkin.GetSingleProperty("_clickChange") as GameObject;

		_item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
		
		_item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
		
		_item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
		
		_item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
		
		_item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
		
		_item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
		
		_item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
		
		_item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
		
		_item8 = _viewSkin.GetSingleProperty("_item8") as GameObject;
		
		_item9 = _viewSkin.GetSingleProperty("_item9") as GameObject;
		
		_item10 = _viewSkin.GetSingleProperty("_item10") as GameObject;
		
		_item11 = _viewSkin.GetSingleProperty("_item11") as GameObject;

		_sv = _viewSkin.GetSingleProperty("_sv") as UIScrollView;

		_grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;

		_thisPanel = _viewSkin.GetSingleProperty("_thisPanel") as UIPanel;

		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite;

		_LabUse = _viewSkin.GetSingleProperty("_LabUse") as UILabel;
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
}
