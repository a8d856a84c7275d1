/*
 * Holds the widgets of a view: four _hydSpr sprites, a scroll view with its grid, a progress bar
 * with background, four boxes with effect anchors and labels, and a value label. The constructor
 * fetches each by name, and nothing else reads or updates them here.
 */
using UnityEngine;
public class QuesyView : BaseScriptView {

	public UISprite _hydSpr1;
	public UISprite _hydSpr2;
	public UISprite _hydSpr3;
	public UISprite _hydSpr4;

	public UIScrollView _ScrollViewPanel;
	public UIGrid _Grid;

	public UISprite _HydProgress;
	public UISprite _HydProgressbg;
	public UISprite _HydBox1;
	public UISprite _HydBox2;
	public UISprite _HydBox3;
	public UISprite _HydBox4;

	public Transform _HydEffect1;
	public Transform _HydEffect2;
	public Transform _HydEffect3;
	public Transform _HydEffect4;

	public UILabel _BoxLab1;
	public UILabel _BoxLab2;
	public UILabel _BoxLab3;
	public UILabel _BoxLab4;
	public UILabel _HydValueLab;

	
	
	/// <summary>
	/// Each lookup uses an as cast, so a skin entry of another type leaves the field null instead
	/// of throwing; names must match the skin's property names exactly.
	/// </summary>
	public QuesyView (GameObject viewObj) : base (viewObj)
	{
		this._hydSpr1 = (this._viewSkin.GetSingleProperty ("_hydSpr1") as UISprite);
		this._hydSpr2 = (this._viewSkin.GetSingleProperty ("_hydSpr2") as UISprite);
		this._hydSpr3 = (this._viewSkin.GetSingleProperty ("_hydSpr3") as UISprite);
		this._hydSpr4 = (this._viewSkin.GetSingleProperty ("_hydSpr4") as UISprite);


		this._ScrollViewPanel = (this._viewSkin.GetSingleProperty ("_ScrollViewPanel") as UIScrollView);
		this._Grid = (this._viewSkin.GetSingleProperty ("_Grid") as UIGrid);


		this._HydProgress = (this._viewSkin.GetSingleProperty ("_HydProgress") as UISprite);
		this._HydProgressbg = (this._viewSkin.GetSingleProperty ("_HydProgressbg") as UISprite);
		this._HydBox1 = (this._viewSkin.GetSingleProperty ("_HydBox1") as UISprite);
		this._HydBox2 = (this._viewSkin.GetSingleProperty ("_HydBox2") as UISprite);
		this._HydBox3 = (this._viewSkin.GetSingleProperty ("_HydBox3") as UISprite);
		this._HydBox4 = (this._viewSkin.GetSingleProperty ("_HydBox4") as UISprite);


		// Effect anchors are fetched as Transforms, unlike the widgets around them.
		this._HydEffect1 = (this._viewSkin.GetSingleProperty ("_HydEffect1") as Transform);
		this._HydEffect2 = (this._viewSkin.GetSingleProperty ("_HydEffect2") as Transform);
		this._HydEffect3 = (this._viewSkin.GetSingleProperty ("_HydEffect3") as Transform);
		this._HydEffect4 = (this._viewSkin.GetSingleProperty ("_HydEffect4") as Transform);


		this._BoxLab1 = (this._viewSkin.GetSingleProperty ("_BoxLab1") as UILabel);
		this._BoxLab2 = (this._viewSkin.GetSingleProperty ("_BoxLab2") as UILabel);
		this._BoxLab3 = (this._viewSkin.GetSingleProperty ("_BoxLab3") as UILabel);
		this._BoxLab4 = (this._viewSkin.GetSingleProperty ("_BoxLab4") as UILabel);
		this._HydValueLab = (this._viewSkin.GetSingleProperty ("_HydValueLab") as UILabel);




	}
	/// <summary>
	/// Adds nothing to the base cleanup; the fields keep their references.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
	}
}
