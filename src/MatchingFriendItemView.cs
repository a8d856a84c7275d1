/*
 * Holds the widgets of one friend entry, each looked up by name from the view skin when the view
 * is constructed.
 */
using UnityEngine; 
public class MatchingFriendItemView : BaseScriptView
{
  public UILabel _name;

  public UILabel _state;

  public UISprite _icon;

  public UISprite _ftamespr;

  public UISprite _gradspr;

  public GameObject _inviteBtn;

  public UILabel _gradelab;

  public UISprite _sex;

  public UISprite _vip;


	public  MatchingFriendItemView(GameObject viewObj):base(viewObj)
	{
					// Each field is fetched under its own name; the as cast yields null when the
					// stored object has another type, which leaves that field null.
					_name = _viewSkin.GetSingleProperty("_name") as UILabel;
					_state = _viewSkin.GetSingleProperty("_state") as UILabel;
					_icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
					_ftamespr = _viewSkin.GetSingleProperty("_ftamespr") as UISprite;
					_gradspr = _viewSkin.GetSingleProperty("_gradspr") as UISprite;
					_inviteBtn = _viewSkin.GetSingleProperty("_inviteBtn") as GameObject;
					_gradelab = _viewSkin.GetSingleProperty("_gradelab") as UILabel;
					_sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
					_vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
	}

	public override void Dispose()
	{
	    base.Dispose(); 
	}
}
