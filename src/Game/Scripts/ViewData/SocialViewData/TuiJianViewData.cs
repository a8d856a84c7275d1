/*
 * Empty message handler and UI data: registering, unregistering and handling messages do nothing.
 */
using UnityEngine;
using FrameBase;

public class TuiJianViewData : IMessageHandler, IUIData
{
    public TuiJianViewData() { }
    public void RegistMessageHandler() { }
    public void UnRegistMessageHandler() { }
    public void HandleMessage(object message, int id) { }
}
