/*
 * Satisfies IMessageHandler and IUIData with empty bodies, so it registers nothing and ignores
 * every message.
 */
using FrameBase;
using UnityEngine;

public class FightFinalFourthViewData : IMessageHandler, IUIData
{
    public FightFinalFourthViewData()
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
