/*
 * Listens for network message 1803 while registered. When the message carries a newly created room
 * of the personal type, it broadcasts that room's id through Action_TransmitRoomID; other room
 * types are ignored.
 */
using FrameBase;
using UnityEngine;
using Protocol;

/// <summary>
/// 用户数据类
/// </summary>
public class SiLaioPanelViewData : IMessageHandler,IUIData
{
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1803, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1803, this);
    }

    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case 1803:
                GcChatRoomCreate d = message as GcChatRoomCreate;
                if (d.room.type == PsChatRoomType.CHAT_PERSONAL)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitRoomID, d.room.id);
                }
                break;
        }
    }

}
