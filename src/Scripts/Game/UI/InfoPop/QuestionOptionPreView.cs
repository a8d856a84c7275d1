/*
 * Binds the option's clickable root, collider, input field, check mark, text label and icon sprite
 * from the view skin, each by its field name.
 */
using UnityEngine;

public class QuestionOptionPreView : BaseScriptView
{
    public GameObject _this;

    /// <summary>
    /// Enabled by QuestionOptionPreProxy.SetData only for options whose text contains
    /// TextData.Other.
    /// </summary>
    public BoxCollider2D _box;

    public UIInput _input;

    public GameObject _mark;

    public UILabel _text;

    public UISprite _spr;

    public QuestionOptionPreView(GameObject viewObj) : base(viewObj)
    {
        this._this = (this._viewSkin.GetSingleProperty("_this") as GameObject);
        this._box = (this._viewSkin.GetSingleProperty("_box") as BoxCollider2D);
        this._input = (this._viewSkin.GetSingleProperty("_input") as UIInput);
        this._mark = (this._viewSkin.GetSingleProperty("_mark") as GameObject);
        this._text = (this._viewSkin.GetSingleProperty("_text") as UILabel);
        this._spr = (this._viewSkin.GetSingleProperty("_spr") as UISprite);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
