/// <summary>
/// Implements IMessageHandler and IUIData with empty registration and handling methods, so it
/// reacts to no message.
/// </summary>
public class QuickChatViewData : IMessageHandler, IUIData
{
    public QuickChatViewData() { }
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
