/*
 * Binds the controls of a screen to typed fields so other code can reach its labels, sprites,
 * buttons, panels and tweens directly. The constructor looks up each named entry in the inherited
 * view skin and casts it to the expected component or GameObject. No behaviour lives here, and
 * every field stays public and writable for whatever code drives the screen.
 */
using UnityEngine;

public class LuckBoxView : BaseScriptView
{
    /// <summary>
    /// These are three currency readouts. The _DiaMondLab key keeps its mixed case, and the skin
    /// entry must match it letter for letter.
    /// </summary>
    public UILabel _MoneyLab;

    public UILabel _DiaMondLab;

    public UILabel _CryLab;

    /// <summary>
    /// No listeners are attached here. These are plain GameObjects, and other code has to wire up
    /// any clicks on them.
    /// </summary>
    public GameObject _AddMoneyBtn;

    public GameObject _AddDiamondBtn;

    public GameObject _AddCryBtn;

    public GameObject _RareGoods;

    public GameObject _NormalGoods;

    public GameObject _Exit;

    /// <summary>
    /// The money box and the diamond box each pair a sprite with a counter label. Their keys spell
    /// the counter part as OpneNum, and the lookup needs that exact spelling.
    /// </summary>
    public UISprite _MoneyBoxSpr;

    public UILabel _MoneyBoxOpneNum;

    public UISprite _DiamondBoxSpr;

    public UILabel _DiamondBoxOpneNum;

    /// <summary>
    /// These are four numbered sets with suffixes 1 to 4. Only the suffix ties a member of one set
    /// to a member of another, so nothing here enforces that _BoxName2 and _BoxSpr2 belong
    /// together.
    /// </summary>
    public UILabel _BoxName1;

    public UILabel _BoxName2;

    public UILabel _BoxName3;

    public UILabel _BoxName4;

    public UILabel _BoxNum1;

    public UILabel _BoxNum2;

    public UILabel _BoxNum3;

    public UILabel _BoxNum4;

    public UISprite _BoxSpr1;

    public UISprite _BoxSpr2;

    public UISprite _BoxSpr3;

    public UISprite _BoxSpr4;

    public GameObject _Box1;

    public GameObject _Box2;

    public GameObject _Box3;

    public GameObject _Box4;

    /// <summary>
    /// These popup roots are bare GameObjects, so showing or hiding them is left entirely to the
    /// caller.
    /// </summary>
    public GameObject _BoxInfoBG;

    public GameObject _BoxInfoBox;

    public GameObject _GetGoodsBG;

    public GameObject _GetGoodInfoBG;

    public GameObject _CloseGetGoodBG;


    /// <summary>
    /// These are the detail parts of the box info area: type and image sprites, a description
    /// label, the key counts held and needed with a sprite, and a price sprite, value and button.
    /// </summary>
    public UISprite _BoxInfoBoxType;

    public UISprite _BoxInfoBoxSpr;

    public UILabel _BoxInfoBoxDes;

    public GameObject _BoxInfoBoxKeys;

    public UILabel _BoxInfoBoxKeyHave;

    public UILabel _BoxInfoBoxKeyNeed;

    public UISprite _BoxInfoBoxKeyNeedSpr;

    public UISprite _BoxInfoBuySpr;

    public UILabel _BoxInfoBuyValue;

    public GameObject _BoxInfoBuyBtn;


    /// <summary>
    /// There are four effect objects, and the 3_1 and 3_2 keys form a pair apart from 1 and 2. Like
    /// everything here, they are bound only by their string key.
    /// </summary>
    public GameObject _EffectMoneyDefine3_1;

    public GameObject _EffectMoneyDefine3_2;

    public GameObject _EffectMoneyDefine1;

    public GameObject _EffectMoneyDefine2;

    /// <summary>
    /// The _PopNoResouces group has its own UIPanel next to _NormalPanel. Its keys keep the
    /// spelling Resouces.
    /// </summary>
    public GameObject _PopNoResouces;

    public UILabel _PopNoResoucesLab;

    public UIPanel _NormalPanel;

    public UIPanel _PopNoResoucesPanel;

    /// <summary>
    /// These fields and their keys carry no underscore prefix, so the lookups use the bare names
    /// exactly.
    /// </summary>
    public UISprite BoxSpr;

    public TweenPosition BoxSprTwPos;

    public TweenRotation BoxSprTwRat;

    public GameObject BoxEffect;

    /// <summary>
    /// The Item fields are five objects numbered from 0, unlike the box sets, which start at 1.
    /// </summary>
    public GameObject Item0;

    public GameObject Item1;

    public GameObject Item2;

    public GameObject Item3;

    public GameObject Item4;


    /// <summary>
    /// The body runs after the base constructor, so the inherited _viewSkin is read only once the
    /// base has finished. Each lookup uses as, so a null result or one of another type leaves the
    /// field null without an exception, and the failure only shows up where the field is later
    /// used. The string key decides the binding, not the field name.
    /// </summary>
    public LuckBoxView(GameObject viewObj) : base(viewObj)
    {

        _MoneyLab = _viewSkin.GetSingleProperty("_MoneyLab") as UILabel;

        _DiaMondLab = _viewSkin.GetSingleProperty("_DiaMondLab") as UILabel;

        _CryLab = _viewSkin.GetSingleProperty("_CryLab") as UILabel;

        _AddMoneyBtn = _viewSkin.GetSingleProperty("_AddMoneyBtn") as  GameObject;

        _AddDiamondBtn = _viewSkin.GetSingleProperty("_AddDiamondBtn") as GameObject;

        _AddCryBtn = _viewSkin.GetSingleProperty("_AddCryBtn") as GameObject;

        _RareGoods = _viewSkin.GetSingleProperty("_RareGoods") as GameObject;

        _NormalGoods = _viewSkin.GetSingleProperty("_NormalGoods") as GameObject;

        _Exit = _viewSkin.GetSingleProperty("_Exit") as GameObject;

        _MoneyBoxSpr = _viewSkin.GetSingleProperty("_MoneyBoxSpr") as UISprite;

        _MoneyBoxOpneNum = _viewSkin.GetSingleProperty("_MoneyBoxOpneNum") as UILabel;

        _DiamondBoxSpr = _viewSkin.GetSingleProperty("_DiamondBoxSpr") as UISprite;

        _DiamondBoxOpneNum = _viewSkin.GetSingleProperty("_DiamondBoxOpneNum") as UILabel;

        _BoxName1 = _viewSkin.GetSingleProperty("_BoxName1") as UILabel;

        _BoxName2 = _viewSkin.GetSingleProperty("_BoxName2") as UILabel;

        _BoxName3 = _viewSkin.GetSingleProperty("_BoxName3") as UILabel;

        _BoxName4 = _viewSkin.GetSingleProperty("_BoxName4") as UILabel;

        _BoxNum1 = _viewSkin.GetSingleProperty("_BoxNum1") as   UILabel;

        _BoxNum2 = _viewSkin.GetSingleProperty("_BoxNum2") as UILabel;

        _BoxNum3 = _viewSkin.GetSingleProperty("_BoxNum3") as UILabel;

        _BoxNum4 = _viewSkin.GetSingleProperty("_BoxNum4") as UILabel;

        _BoxSpr1 = _viewSkin.GetSingleProperty("_BoxSpr1") as UISprite;

        _BoxSpr2 = _viewSkin.GetSingleProperty("_BoxSpr2") as UISprite;

        _BoxSpr3 = _viewSkin.GetSingleProperty("_BoxSpr3") as UISprite;

        _BoxSpr4 = _viewSkin.GetSingleProperty("_BoxSpr4") as UISprite;

        _Box1 = _viewSkin.GetSingleProperty("_Box1") as GameObject;

        _Box2 = _viewSkin.GetSingleProperty("_Box2") as GameObject;

        _Box3 = _viewSkin.GetSingleProperty("_Box3") as GameObject;

        _Box4 = _viewSkin.GetSingleProperty("_Box4") as GameObject;

        _BoxInfoBG = _viewSkin.GetSingleProperty("_BoxInfoBG") as GameObject;

        _BoxInfoBox = _viewSkin.GetSingleProperty("_BoxInfoBox") as GameObject;

        _GetGoodsBG = _viewSkin.GetSingleProperty("_GetGoodsBG") as GameObject;

        _GetGoodInfoBG = _viewSkin.GetSingleProperty("_GetGoodInfoBG") as GameObject;

        _CloseGetGoodBG = _viewSkin.GetSingleProperty("_CloseGetGoodBG") as GameObject;

        _BoxInfoBoxType = _viewSkin.GetSingleProperty("_BoxInfoBoxType") as UISprite;

        _BoxInfoBoxSpr = _viewSkin.GetSingleProperty("_BoxInfoBoxSpr") as UISprite;

        _BoxInfoBoxDes = _viewSkin.GetSingleProperty("_BoxInfoBoxDes") as UILabel;

        _BoxInfoBoxKeys = _viewSkin.GetSingleProperty("_BoxInfoBoxKeys") as GameObject;

        _BoxInfoBoxKeyHave = _viewSkin.GetSingleProperty("_BoxInfoBoxKeyHave") as UILabel;

        _BoxInfoBoxKeyNeed = _viewSkin.GetSingleProperty("_BoxInfoBoxKeyNeed") as UILabel;

        _BoxInfoBoxKeyNeedSpr = _viewSkin.GetSingleProperty("_BoxInfoBoxKeyNeedSpr") as UISprite;

        _BoxInfoBuySpr = _viewSkin.GetSingleProperty("_BoxInfoBuySpr") as UISprite;

        _BoxInfoBuyValue = _viewSkin.GetSingleProperty("_BoxInfoBuyValue") as UILabel;

        _BoxInfoBuyBtn = _viewSkin.GetSingleProperty("_BoxInfoBuyBtn") as GameObject;

        _EffectMoneyDefine3_1 = _viewSkin.GetSingleProperty("_EffectMoneyDefine3_1") as GameObject;

        _EffectMoneyDefine3_2 = _viewSkin.GetSingleProperty("_EffectMoneyDefine3_2") as GameObject;

        _EffectMoneyDefine1 = _viewSkin.GetSingleProperty("_EffectMoneyDefine1") as GameObject;

        _EffectMoneyDefine2 = _viewSkin.GetSingleProperty("_EffectMoneyDefine2") as GameObject;

        _PopNoResouces = _viewSkin.GetSingleProperty("_PopNoResouces") as GameObject;

        _PopNoResoucesLab = _viewSkin.GetSingleProperty("_PopNoResoucesLab") as UILabel;

        _NormalPanel = _viewSkin.GetSingleProperty("_NormalPanel") as UIPanel;

        _PopNoResoucesPanel = _viewSkin.GetSingleProperty("_PopNoResoucesPanel") as UIPanel;

        BoxSpr = _viewSkin.GetSingleProperty("BoxSpr") as UISprite;

        BoxSprTwPos = _viewSkin.GetSingleProperty("BoxSprTwPos") as TweenPosition;

        BoxSprTwRat = _viewSkin.GetSingleProperty("BoxSprTwRat") as TweenRotation;

        BoxEffect = _viewSkin.GetSingleProperty("BoxEffect") as GameObject;

        Item0 = _viewSkin.GetSingleProperty("Item0") as GameObject;

        Item1 = _viewSkin.GetSingleProperty("Item1") as GameObject;

        Item2 = _viewSkin.GetSingleProperty("Item2") as GameObject;

        Item3 = _viewSkin.GetSingleProperty("Item3") as GameObject;

        Item4 = _viewSkin.GetSingleProperty("Item4") as GameObject;

    }
    /// <summary>
    /// This adds nothing to the base cleanup, and every field here keeps its reference.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
