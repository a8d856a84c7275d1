/*
 * MathchItemView fetches the widgets of one team-member slot from its skin by name, such as name,
 * rank, head, sex and kick parts. MathchItemViewData meets the handler and data interfaces but
 * registers and handles no messages.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class MathchItemView : BaseScriptView
{
    public GameObject _self;                // 默认 蒙版

    public GameObject _playerInfo;          // 玩家信息
    public GameObject _noPlay;              // 无数据

    public UILabel _name;
    public UISprite _stepIcon;
    public UILabel _step;

    public GameObject _shotoff;             // 踢人信息

    public UISprite _headSpr;
    public UISprite _headFrameSpr;

    public UISprite _sex;

    public GameObject _black;

    /// <summary>
    /// Each widget is looked up by its string key in the skin and cast with as, so a missing key or
    /// a wrong component type leaves that field null.
    /// </summary>
    public MathchItemView(GameObject viewObj) : base(viewObj)
    {
        _self = _viewSkin.GetSingleProperty("_self") as GameObject;
        _playerInfo = _viewSkin.GetSingleProperty("_playerInfo") as GameObject;
        _noPlay = _viewSkin.GetSingleProperty("_noPlay") as GameObject;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _stepIcon = _viewSkin.GetSingleProperty("_stepIcon") as UISprite;
        _step = _viewSkin.GetSingleProperty("_step") as UILabel;
        _shotoff = _viewSkin.GetSingleProperty("_shotoff") as GameObject;
        _headSpr = _viewSkin.GetSingleProperty("_headSpr") as UISprite;
        _headFrameSpr = _viewSkin.GetSingleProperty("_headFrameSpr") as UISprite;
        _sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
        _black = _viewSkin.GetSingleProperty("_black") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// All three handler methods are empty, so a slot registers for no network messages and reacts to
/// none.
/// </summary>
public class MathchItemViewData : IMessageHandler, IUIData
{
    public MathchItemViewData()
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
