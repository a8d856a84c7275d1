/*
 * Declares the widgets of a rune replacement popup and an empty message-data class for it.
 * RuneReplacePreView looks up each named widget in the skin: the rune icon and grade, the rank and
 * name labels, two gain name and description label pairs, the background, the owned-count label
 * and the demount button. RuneReplacePreViewData implements the message-handler and UI-data
 * interfaces with empty bodies.
 */
using FrameBase;
using UnityEngine;

public class RuneReplacePreView : BaseScriptView
{
    public UISprite _rune;
    public UISprite _lv;
    public UILabel _rank;
    public UILabel _runename;

    public UILabel _gainname;
    public UILabel _gaindes;
    public UILabel _gainname1;
    public UILabel _gainnamedes;
    public UnityEngine.GameObject _bg;
    public UILabel _havenum;
    public UnityEngine.GameObject _demountBtn;
    /// <summary>
    /// Every field is cast with as, so a widget missing from the skin, or of another type, leaves
    /// its field null instead of throwing.
    /// </summary>
    public RuneReplacePreView(GameObject viewObj) : base(viewObj)
    {
        _rune = _viewSkin.GetSingleProperty("_rune") as UISprite;
        _lv = _viewSkin.GetSingleProperty("_lv") as UISprite;
        _rank = _viewSkin.GetSingleProperty("_rank") as UILabel;
        _runename = _viewSkin.GetSingleProperty("_runename") as UILabel;

        _gainname = _viewSkin.GetSingleProperty("_gainname") as UILabel;
        _gaindes = _viewSkin.GetSingleProperty("_gaindes") as UILabel;
        _gainname1 = _viewSkin.GetSingleProperty("_gainname1") as UILabel;
        _gainnamedes = _viewSkin.GetSingleProperty("_gainnamedes") as UILabel;
        // _bg and _demountBtn are plain GameObjects, not widgets, which suits click listeners
        // attached to them.
        _bg = _viewSkin.GetSingleProperty("_bg") as UnityEngine.GameObject;
        _havenum = _viewSkin.GetSingleProperty("_havenum") as UILabel;
        _demountBtn = _viewSkin.GetSingleProperty("_demountBtn") as UnityEngine.GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class RuneReplacePreViewData : IMessageHandler, IUIData
{
    public RuneReplacePreViewData()
    {

    }
    #region interface imp

    public void RegistMessageHandler()
    {

    }

    public void UnRegistMessageHandler()
    {

    }

    /// <summary>
    /// The switch has only a default case, so every message id is ignored.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            default:
                break;
        }
    }
    #endregion
}
