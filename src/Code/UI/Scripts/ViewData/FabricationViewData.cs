/*
 * Implements message and UI data interfaces with empty bodies, so registering, unregistering and
 * handling messages do nothing.
 */
using UnityEngine;
using FrameBase;
using LitJson;
using Protocol;

public class FabricationViewData: IMessageHandler, IUIData
{
	//用来处理信息
	public void RegistMessageHandler ()
	{
	}

	public void UnRegistMessageHandler ()
	{
	
	}

	public void HandleMessage (object  message, int  id)
	{

	}

}
