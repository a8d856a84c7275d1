/// <summary>
/// Empty message-handler and UI-data implementation for the ranking screen: registering,
/// unregistering and handling messages all do nothing.
/// </summary>
public class LimitFightOverViewData :IMessageHandler,IUIData
{
    public LimitFightOverViewData()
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
