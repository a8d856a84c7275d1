/*
 * Implements the message-handler and UI-data interfaces with empty bodies, so it registers and
 * handles nothing.
 */
using FrameBase;
using UnityEngine;
/// <summary>
/// 战场右上名单数据
/// </summary>
public class NamePanelViewData : IMessageHandler, IUIData
{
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
