/*
 * Holds the widgets of one private-chat room entry. Each field is looked up by name in _viewSkin
 * and cast with 'as', so a missing or differently typed entry leaves the field null.
 * SiliaoPreProxy uses _Click as the selected marker, _Delet as the swipe-revealed delete button,
 * _red as the unread dot and _Relation as the mutual-friend mark.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using LitJson;

public class SiliaoPreView : BaseScriptView
{
    public UISprite _head;
    public UISprite _headfram;
    public UILabel _name;
    public UILabel _grade;
    public UISprite _gradespr;
    public GameObject _red;
	public GameObject _btnpre;
	public GameObject _Click;
	public GameObject _Delet;
	public GameObject _Relation;
	public UISprite _sex;
    public SiliaoPreView(GameObject viewObj):base(viewObj)
    {
        _head = _viewSkin.GetSingleProperty("_head") as UISprite;
        _headfram = _viewSkin.GetSingleProperty("_headfram") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _grade = _viewSkin.GetSingleProperty("_grade") as UILabel;
        _gradespr = _viewSkin.GetSingleProperty("_gradespr") as UISprite;
        _red = _viewSkin.GetSingleProperty("_red") as GameObject;
		_btnpre = _viewSkin.GetSingleProperty("_btnpre") as GameObject;
		_Click = _viewSkin.GetSingleProperty("_Click") as GameObject;
		_Delet = _viewSkin.GetSingleProperty("_Delet") as GameObject;
		_Relation = _viewSkin.GetSingleProperty("_Relation") as GameObject;
		_sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
