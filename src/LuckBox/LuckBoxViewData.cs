/*
 * Routes two incoming message ids to game events. RegistMessageHandler subscribes this object to
 * 1704 and 1706, and UnRegistMessageHandler drops both. In between, HandleMessage forwards 1704 as
 * Action_ReceiveBox and 1706 as Action_ReceiveAward, passing the message object through.
 */
using UnityEngine;
using FrameBase;

public class LuckBoxViewData : IMessageHandler, IUIData
{
    public LuckBoxViewData()
    {

    }
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1704, this);
        CommunicationCenter.Instance.RegistMessageHandler(1706, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1704, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1706, this);
    }
    public void HandleMessage(object message, int id)
    {
        // Any other id is ignored without raising an event.
        switch (id)
        {
            case 1704:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveBox, message);
                break;
            case 1706:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveAward, message);
                break;
        }
    }
}
