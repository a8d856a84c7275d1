/*
 * Binds the quality frame, icon sprite and count label of one reward preview slot from the view
 * skin, for ActivityGoodPreProxy to fill.
 */
using UnityEngine;

public class ActivityGoodPreView : BaseScriptView
{
    public UISprite _qua;   //  : /Panel_SkillTip/Tip/ItemB5/Qua
    public UISprite _icon;  //   /Panel_SkillTip/Tip/ItemB5/Icon
    public UILabel _lab;   //   /Panel_SkillTip/Tip/Count3

    // Use this for initialization
    public ActivityGoodPreView(GameObject viewObj)
        : base(viewObj)
    {
        _qua = _viewSkin.GetSingleProperty("_qua") as UISprite;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _lab = _viewSkin.GetSingleProperty("_lab") as UILabel;
    }

    // 注销函数 请不要修改
    public override void Dispose()
    {
        base.Dispose();
    }
}
