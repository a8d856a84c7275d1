/*
 * Registers for message 1008 and rebroadcasts each such message as Action_ChangeFace, which
 * ChangeHeadProxy handles from its OnInit until OnDestroy unregisters it.
 */
using UnityEngine;

public class ChangeHeadViewData : IMessageHandler ,IUIData{
	public ChangeHeadViewData(){}
	
	public void RegistMessageHandler(){
		CommunicationCenter.Instance.RegistMessageHandler(1008,this);	
	}
	
	public void UnRegistMessageHandler(){
		CommunicationCenter.Instance.UnRegistMessageHandler(1008,this);
	}
	
	public void HandleMessage(object message,int id){
		switch (id){
		case 1008:
			FrameBase.EventManager.Instance.DispachEvent(GameEventDefine.Action_ChangeFace,message);
			break;
		}
	}
}
