/*
 * Binds the eight widgets of a goods preview cell by name from the view skin. Each widget is cast
 * with as, so a missing or mistyped entry leaves that field null. PayGoodsPreViewData implements
 * the message and UI data interfaces with empty methods, so registering it has no effect.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class PayGoodsPreView : BaseScriptView
{
    public UISprite _GoodsSpr;
    public UILabel _desLab;
    public UISprite _quality;
    public GameObject _IsSpBG;
    public UISprite _SpHaveSlider;
    public UILabel _text;
    public UISprite _grade;
    public UILabel _reduceLab;
    public PayGoodsPreView(GameObject viewObj)
        : base(viewObj)
    {
        _GoodsSpr = _viewSkin.GetSingleProperty("_GoodsSpr") as UISprite;
        _desLab = _viewSkin.GetSingleProperty("_desLab") as UILabel;
        _quality = _viewSkin.GetSingleProperty("_quality") as UISprite;
        _IsSpBG = _viewSkin.GetSingleProperty("_IsSpBG") as GameObject;
        _SpHaveSlider = _viewSkin.GetSingleProperty("_SpHaveSlider") as UISprite;
        _text = _viewSkin.GetSingleProperty("_text") as UILabel;
        _grade = _viewSkin.GetSingleProperty("_grade") as UISprite;
        _reduceLab = _viewSkin.GetSingleProperty("_reduceLab") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class PayGoodsPreViewData : IMessageHandler, IUIData
{
    public PayGoodsPreViewData()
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
