/*
 * Holds references to the widgets of a listing panel, each looked up by name from the view skin in
 * the constructor. These cover three sprite and label pairs, a change button, a one-key button and
 * six fixed item slots. They also cover a selection made of a button, a hide background, a box,
 * three choice buttons with matching marker objects, and a label. Only widget lookup happens here;
 * the clicks and data are handled elsewhere.
 */
using UnityEngine;

public class TuiJianView : BaseScriptView
{
    public UISprite _city = null;
    public UISprite _star = null;
    public UISprite _god = null;
    public UILabel _cityLab = null;
    public UILabel _starLab = null;
    public UILabel _godLab = null;
    public GameObject _ReChange = null;
    public GameObject _OneKeyGZ = null;
    /// <summary>
    /// The six item slots are separate fields, so showing more entries needs a new field and a
    /// matching lookup in the constructor.
    /// </summary>
    public GameObject _Item0 = null;
    public GameObject _Item1 = null;
    public GameObject _Item2 = null;
    public GameObject _Item3 = null;
    public GameObject _Item4 = null;
    public GameObject _Item5 = null;
    public GameObject _SelectBtn = null;
    public GameObject _HideBG = null;
    public GameObject _AllBtn = null;
    public GameObject _GirlBtn = null;
    public GameObject _BoyBtn = null;
    public UILabel _SelectLab = null;
    /// <summary>
    /// The selection box and the three marker objects are kept as plain GameObjects, so only their
    /// active state or transform can be set through these fields.
    /// </summary>
    public GameObject _SelectBox = null;
    public GameObject _allSpr = null;
    public GameObject _girlSpr = null;
    public GameObject _boySpr = null;

    public TuiJianView(GameObject viewObj)
        : base(viewObj)
    {
        // An as cast leaves a field null when the named entry is missing or holds another type, so
        // a renamed skin entry shows up as null here, not as an exception.
        _city = _viewSkin.GetSingleProperty("_city") as UISprite;
        _star = _viewSkin.GetSingleProperty("_star") as UISprite;
        _god = _viewSkin.GetSingleProperty("_god") as UISprite;
        _cityLab = _viewSkin.GetSingleProperty("_cityLab") as UILabel;
        _starLab = _viewSkin.GetSingleProperty("_starLab") as UILabel;
        _godLab = _viewSkin.GetSingleProperty("_godLab") as UILabel;
        _ReChange = _viewSkin.GetSingleProperty("_ReChange") as GameObject;
        _OneKeyGZ = _viewSkin.GetSingleProperty("_OneKeyGZ") as GameObject;
        _Item0 = _viewSkin.GetSingleProperty("_Item0") as GameObject;
        _Item1 = _viewSkin.GetSingleProperty("_Item1") as GameObject;
        _Item2 = _viewSkin.GetSingleProperty("_Item2") as GameObject;
        _Item3 = _viewSkin.GetSingleProperty("_Item3") as GameObject;
        _Item4 = _viewSkin.GetSingleProperty("_Item4") as GameObject;
        _Item5 = _viewSkin.GetSingleProperty("_Item5") as GameObject;
        _SelectBtn = _viewSkin.GetSingleProperty("_SelectBtn") as GameObject;
        _HideBG = _viewSkin.GetSingleProperty("_HideBG") as GameObject;
        _AllBtn = _viewSkin.GetSingleProperty("_AllBtn") as GameObject;
        _GirlBtn = _viewSkin.GetSingleProperty("_GirlBtn") as GameObject;
        _BoyBtn = _viewSkin.GetSingleProperty("_BoyBtn") as GameObject;
        _SelectLab = _viewSkin.GetSingleProperty("_SelectLab") as UILabel;
        _SelectBox = _viewSkin.GetSingleProperty("_SelectBox") as GameObject;
        _allSpr = _viewSkin.GetSingleProperty("_allSpr") as GameObject;
        _girlSpr = _viewSkin.GetSingleProperty("_girlSpr") as GameObject;
        _boySpr = _viewSkin.GetSingleProperty("_boySpr") as GameObject;

    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
