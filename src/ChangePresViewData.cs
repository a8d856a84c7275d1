/*
 * Implements both interfaces with empty bodies, so it registers nothing and ignores every message.
 */
using UnityEngine;

public class ChangePresViewData : IMessageHandler , IUIData
{
	
	public ChangePresViewData(){}
	
	public void RegistMessageHandler(){
	}
	
	public void UnRegistMessageHandler(){
	}
	
	public void HandleMessage(object message,int id){
	}
}
