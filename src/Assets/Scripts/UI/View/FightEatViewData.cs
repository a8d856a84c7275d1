/// <summary>
/// Implements the message-handler and UI-data interfaces with empty bodies, so registering,
/// unregistering and handling do nothing.
/// </summary>
public class FightEatViewData : IMessageHandler, IUIData 
{
	public FightEatViewData()
	{
	}

	#region IMessageHandle implementation
	public void RegistMessageHandler()
	{
	}

	public void UnRegistMessageHandler()
	{
	}
	public void HandleMessage(object message, int id)
	{
	}
	#endregion
}
