/*
 * Holds the five widgets of a flower ranking row, each fetched from the view skin by a key equal
 * to its field name; an as cast leaves a field null if that entry has another type.
 */
using UnityEngine;

public class InfoFlowerRankPreView : BaseScriptView
{
    public UISprite _headSpr;
    public UISprite _headframeSpr;
    public UILabel _name;
    public UILabel _number;
    public UISprite _rankSpr;

    public InfoFlowerRankPreView(GameObject viewObj) : base(viewObj)
    {
        _headSpr = _viewSkin.GetSingleProperty("_headSpr") as UISprite;
        _headframeSpr = _viewSkin.GetSingleProperty("_headframeSpr") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _number = _viewSkin.GetSingleProperty("_number") as UILabel;
        _rankSpr = _viewSkin.GetSingleProperty("_rankSpr") as UISprite;

    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
