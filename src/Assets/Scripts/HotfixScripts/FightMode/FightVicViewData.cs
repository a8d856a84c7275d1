/// <summary>
/// Empty message-handler and UI-data implementation for the victory screen: registering,
/// unregistering and handling messages all do nothing.
/// </summary>
public class FightVicViewData : IMessageHandler, IUIData
{
    public FightVicViewData()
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
