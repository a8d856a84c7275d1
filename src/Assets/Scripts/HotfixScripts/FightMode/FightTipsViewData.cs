/// <summary>
/// Empty message-handler and UI-data implementation for the tips screen: registering, unregistering
/// and handling messages all do nothing.
/// </summary>
public class FightTipsViewData :IMessageHandler,IUIData
{
    public FightTipsViewData()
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
