/*
 * Satisfies the message-handler and UI-data interfaces with empty methods, so it reacts to no
 * message.
 */
using FrameBase;

public class PopNotViewData : IMessageHandler, IUIData
{
    public PopNotViewData()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }
}
