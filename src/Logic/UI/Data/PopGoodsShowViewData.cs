/// <summary>
/// Empty UI data holder whose message registration, removal and handling methods all do nothing.
/// </summary>
public class PopGoodsShowViewData : IMessageHandler, IUIData
{
	public PopGoodsShowViewData()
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
