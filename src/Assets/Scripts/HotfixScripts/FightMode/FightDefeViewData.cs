/// <summary>
/// Empty message-handler and UI-data implementation for the defeat screen: registering,
/// unregistering and handling messages all do nothing.
/// </summary>
public class FightDefeViewData :IMessageHandler,IUIData
{
    public FightDefeViewData()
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
