/*
 * Bridges network messages to game events: once RegistMessageHandler has run, messages 1704 and
 * 1706 arrive in HandleMessage and their payloads are re-dispatched unchanged as Action_ReceiveBox
 * and Action_ReceiveAward. UnRegistMessageHandler removes the same two ids.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// description : 周礼包产生界面
/// </summary>
public class EveryWeekBoxViewData : IMessageHandler, IUIData
{
    public EveryWeekBoxViewData()
    { }
    //注册信息
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1704, this);
        CommunicationCenter.Instance.RegistMessageHandler(1706, this);
    }
    //解除信息注册
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1704, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1706, this);
    }

    //接受信息
    public void HandleMessage(object message, int id)
    {
        // Any other id is ignored, since there is no default case.
        switch (id)
        {
            case 1704:
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ReceiveBox, message);
                break;
            case 1706:
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ReceiveAward, message);
                break;
        }
    }
}
