/*
 * Implements IMessageHandler and IUIData with empty bodies; it handles nothing.
 */
using UnityEngine;

public class QuesyViewData : IMessageHandler,IUIData {

	public void RegistMessageHandler() 
	{

	}
	public void UnRegistMessageHandler() {

	}
	
	public void HandleMessage(object message, int id)
	{
	}
}
