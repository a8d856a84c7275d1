/*
 * Empty implementations of both interfaces; every call does nothing.
 */
using UnityEngine;
using FrameBase;

public class BlackListSVViewData : IMessageHandler, IUIData
{
    public BlackListSVViewData()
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
