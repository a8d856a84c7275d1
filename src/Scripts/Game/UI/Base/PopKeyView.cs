/*
 * Binds each public field of this popup view to the skin object stored under the same name, for
 * PopKeyProxy to drive.
 */
using UnityEngine;

public class PopKeyView : BaseScriptView
{
    /// <summary>
    /// Scale tween that PopKeyProxy.OnOpen replays from its start each time the popup opens.
    /// </summary>
    public TweenScale _tyweensca;

    /// <summary>
    /// Button objects to which PopKeyProxy attaches its click handlers.
    /// </summary>
    public GameObject _rightbtn;

    public GameObject _leftbtn;

    public UILabel _rightLab;

    public UILabel _leftlab;

    public GameObject _item0;

    public GameObject _item1;

    public GameObject _item2;

    public GameObject _item3;

    public UILabel _item0Lab;

    public UILabel _item1Lab;

    public UILabel _item2Lab;

    public UILabel _item3Lab;

    public UILabel _Des;

    public UILabel _Title;

    /// <summary>
    /// Each field is fetched from the skin by a string key equal to its name. The as cast yields
    /// null rather than an exception when the returned object is not of the field's type, so a
    /// renamed or retyped skin entry shows up later as a null field.
    /// </summary>
    public PopKeyView(GameObject viewObj) : base(viewObj)
    {
        this._tyweensca = (this._viewSkin.GetSingleProperty("_tyweensca") as TweenScale);
        this._rightbtn = (this._viewSkin.GetSingleProperty("_rightbtn") as GameObject);
        this._leftbtn = (this._viewSkin.GetSingleProperty("_leftbtn") as GameObject);
        this._rightLab = (this._viewSkin.GetSingleProperty("_rightLab") as UILabel);
        this._leftlab = (this._viewSkin.GetSingleProperty("_leftlab") as UILabel);
        this._item0 = (this._viewSkin.GetSingleProperty("_item0") as GameObject);
        this._item1 = (this._viewSkin.GetSingleProperty("_item1") as GameObject);
        this._item2 = (this._viewSkin.GetSingleProperty("_item2") as GameObject);
        this._item3 = (this._viewSkin.GetSingleProperty("_item3") as GameObject);
        this._item0Lab = (this._viewSkin.GetSingleProperty("_item0Lab") as UILabel);
        this._item1Lab = (this._viewSkin.GetSingleProperty("_item1Lab") as UILabel);
        this._item2Lab = (this._viewSkin.GetSingleProperty("_item2Lab") as UILabel);
        this._item3Lab = (this._viewSkin.GetSingleProperty("_item3Lab") as UILabel);
        this._Des = (this._viewSkin.GetSingleProperty("_Des") as UILabel);
        this._Title = (this._viewSkin.GetSingleProperty("_Title") as UILabel);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
