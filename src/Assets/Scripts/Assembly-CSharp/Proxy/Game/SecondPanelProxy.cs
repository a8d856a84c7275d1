/*
 * Declares the view and data types for the second results panel. SecondPanelView looks up
 * experience and level widgets, five item slots, five fight title sprites, three ranked entries,
 * and the continue and share buttons. Each one is fetched by name from the view skin.
 * SecondPanelViewData implements the message and UI data interfaces with empty bodies, so it
 * handles no network messages.
 */
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// Each public field is a widget reference that is filled once in the constructor and read by the
/// proxy that drives this panel.
/// </summary>
public class SecondPanelView : BaseScriptView
{
    public UILabel _exp;
    public Transform _LVPos;
    public UILabel _lv;
    public UISprite _expSpr;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public UIGrid _grid;
    public GameObject _ExpEffectParent;
    public GameObject _ppBtn;
    public Transform _CHPos;
    public UISprite _FightCh1;
    public UISprite _FightCh2;
    public UISprite _FightCh3;
    public UISprite _FightCh4;
    public UISprite _FightCh5;
    public GameObject _GoOnBtn;
    public GameObject _ShareBtn;
    public UISprite _vicde;
    public Transform _number0Pos;
    public UISprite _number0Spr;
    public UILabel _number0Nam;
    public UILabel _number0Dat;
    public Transform _number1Pos;
    public UISprite _number1Spr;
    public UILabel _number1Nam;
    public UILabel _number1Dat;
    public Transform _number2Pos;
    public UISprite _number2Spr;
    public UILabel _number2Nam;
    public UILabel _number2Dat;
    public UISprite _ResultbgSpr;

    public GameObject _Title;
    public GameObject _ItemSpr;

    public SecondPanelView(GameObject viewObj)
        : base(viewObj)
    {
        // Every lookup uses the field's own name as the skin property key. A missing property or
        // the wrong component type leaves the field null, and no error is raised here.
        _exp = _viewSkin.GetSingleProperty("_exp") as UILabel;
        _LVPos = _viewSkin.GetSingleProperty("_LVPos") as Transform;
        _lv = _viewSkin.GetSingleProperty("_lv") as UILabel;
        _expSpr = _viewSkin.GetSingleProperty("_expSpr") as UISprite;
        // The five item roots are plain GameObjects, so a proxy must attach its own slot
        // controller to each, as FirstPanelProxy does with ResultPreProxy.
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _ExpEffectParent = _viewSkin.GetSingleProperty("_ExpEffectParent") as GameObject;
        _ppBtn = _viewSkin.GetSingleProperty("_ppBtn") as GameObject;
        _CHPos = _viewSkin.GetSingleProperty("_CHPos") as Transform;
        _FightCh1 = _viewSkin.GetSingleProperty("_FightCh1") as UISprite;
        _FightCh2 = _viewSkin.GetSingleProperty("_FightCh2") as UISprite;
        _FightCh3 = _viewSkin.GetSingleProperty("_FightCh3") as UISprite;
        _FightCh4 = _viewSkin.GetSingleProperty("_FightCh4") as UISprite;
        _FightCh5 = _viewSkin.GetSingleProperty("_FightCh5") as UISprite;
        _GoOnBtn = _viewSkin.GetSingleProperty("_GoOnBtn") as GameObject;
        _ShareBtn = _viewSkin.GetSingleProperty("_ShareBtn") as GameObject;
        _vicde = _viewSkin.GetSingleProperty("_vicde") as UISprite;
        // The numberN groups hold a position, sprite, name and data label for each of the first
        // three ranked entries, indexed from 0.
        _number0Pos = _viewSkin.GetSingleProperty("_number0Pos") as Transform;
        _number0Spr = _viewSkin.GetSingleProperty("_number0Spr") as UISprite;
        _number0Nam = _viewSkin.GetSingleProperty("_number0Nam") as UILabel;
        _number0Dat = _viewSkin.GetSingleProperty("_number0Dat") as UILabel;
        _number1Pos = _viewSkin.GetSingleProperty("_number1Pos") as Transform;
        _number1Spr = _viewSkin.GetSingleProperty("_number1Spr") as UISprite;
        _number1Nam = _viewSkin.GetSingleProperty("_number1Nam") as UILabel;
        _number1Dat = _viewSkin.GetSingleProperty("_number1Dat") as UILabel;
        _number2Pos = _viewSkin.GetSingleProperty("_number2Pos") as Transform;
        _number2Spr = _viewSkin.GetSingleProperty("_number2Spr") as UISprite;
        _number2Nam = _viewSkin.GetSingleProperty("_number2Nam") as UILabel;
        _number2Dat = _viewSkin.GetSingleProperty("_number2Dat") as UILabel;
        _ResultbgSpr = _viewSkin.GetSingleProperty("_ResultbgSpr") as UISprite;

        _Title = _viewSkin.GetSingleProperty("_Title") as GameObject;
        _ItemSpr = _viewSkin.GetSingleProperty("_ItemSpr") as GameObject;
    }

    /// <summary>
    /// No widgets are released here beyond what the base view disposes.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
/// Implements the handler interfaces so the panel fits the shared proxy pattern. Registering or
/// unregistering it has no effect, and HandleMessage ignores every id.
/// </summary>
public class SecondPanelViewData : IMessageHandler, IUIData
{
    public SecondPanelViewData()
    {

    }
    public void RegistMessageHandler()
    {

    }
    public void UnRegistMessageHandler()
    {

    }
    public void HandleMessage(object message, int id)
    {

    }
}
