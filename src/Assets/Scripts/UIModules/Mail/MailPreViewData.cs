/*
 * Fills the message-handler and UI-data interfaces; every method body is empty.
 */
using UnityEngine;

public class MailPreViewData : IMessageHandler, IUIData
{
	
	public MailPreViewData()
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
