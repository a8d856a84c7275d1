/*
 * Relays server message 1602 as a local Action_BuyShopPre event, and declares PayData, a plain
 * record for one purchasable product.
 */
using FrameBase;
using UnityEngine;
using Protocol;
using LitJson;

public class PayPanelViewData:IMessageHandler,IUIData
{
	
	#region IMessageHandler
	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler(1602, this);
	}
	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(1602, this);

	}
	public void HandleMessage(object message, int id)
	{
		switch(id)
		{
		case 1602:
			// The raw message object is passed on unchanged to the event's listeners.
			EventManager.Instance.DispachEvent(GameEventDefine.Action_BuyShopPre, message);
			break;
		}
	}
	#endregion
}
public class PayData
{
	public string productid;
	public string productname;
	public string productDes;
	public int price;
	public bool IsFirst;
}
