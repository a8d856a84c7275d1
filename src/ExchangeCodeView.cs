/*
 * Holds the code-exchange button and text input, fetched from the skin by name in the constructor.
 */
using FrameBase;
using UnityEngine;

public class ExchangeCodeView : BaseScriptView
{
    public GameObject _button;
    public UIInput _input;
    public ExchangeCodeView(GameObject viewObj)
        : base(viewObj)
    {
        _button = _viewSkin.GetSingleProperty("_button") as GameObject;
        _input = _viewSkin.GetSingleProperty("_input") as UIInput;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
