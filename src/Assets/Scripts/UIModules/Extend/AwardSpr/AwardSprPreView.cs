/*
 * Wraps an award-row GameObject and resolves its sprite and two labels by name from the view skin
 * when the view is built.
 */
using UnityEngine;

public class AwardSprPreView : BaseScriptView {
	public UISprite _awardSpr;
	public UILabel _awardNumber;
    public UILabel _awardLab;

	public AwardSprPreView(GameObject viewObj):base(viewObj)
	{
		_awardSpr = _viewSkin.GetSingleProperty("_awardSpr") as UISprite;
		_awardNumber = _viewSkin.GetSingleProperty("_awardNumber") as UILabel;
        _awardLab = _viewSkin.GetSingleProperty("_awardLab") as UILabel;
	}
	
	public override void Dispose () 
	{
		base.Dispose ();
	}
}
