/// <summary>
/// Empty UI data holder whose message registration, removal and handling methods all do nothing.
/// </summary>
public class GetGoodsPreViewData : IMessageHandler, IUIData
{
	public GetGoodsPreViewData()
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
