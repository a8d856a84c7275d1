/*
 * Looks up the quick-chat popup's tween, five buttons, background and background sprite from the
 * view skin by property name, for QuickChatProxy to lay out and wire.
 */
using UnityEngine;

public class QuickChatView : BaseScriptView
{
    public TweenPosition _tweenPos;
    public GameObject _button0;
    public GameObject _button1;
    public GameObject _button2;
    public GameObject _button3;
    public GameObject _button4;
    public GameObject _bg;
    public UISprite _spr;
    public QuickChatView(GameObject viewObj)
        : base(viewObj)
    {
        // The `as` casts give null for a property of the wrong type instead of throwing.
        this._tweenPos = (_viewSkin.GetSingleProperty("_tweenPos") as TweenPosition);
        this._button0 = (_viewSkin.GetSingleProperty("_button0") as GameObject);
        this._button1 = (_viewSkin.GetSingleProperty("_button1") as GameObject);
        this._button2 = (_viewSkin.GetSingleProperty("_button2") as GameObject);
        this._button3 = (_viewSkin.GetSingleProperty("_button3") as GameObject);
        this._button4 = (_viewSkin.GetSingleProperty("_button4") as GameObject);
        this._bg = (_viewSkin.GetSingleProperty("_bg") as GameObject);
        this._spr = (_viewSkin.GetSingleProperty("_spr") as UISprite);
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
