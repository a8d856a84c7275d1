/*
 * Subscribes to two network message ids and reacts to each: a search result is forwarded as an
 * event, and an add-friend reply becomes a tip.
 */
using System.Xml.Serialization;
using Protocol;
using FrameBase;
using UnityEngine;

public class EveryInfoPanelViewData : IMessageHandler, IUIData {
	public EveryInfoPanelViewData()
    {
    }
	
	public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1575, this);//社区ID查找
		CommunicationCenter.Instance.RegistMessageHandler(1562, this);//添加好友
    }

    public void UnRegistMessageHandler()
    {
		CommunicationCenter.Instance.UnRegistMessageHandler(1575, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1562, this);
    }

    /// <summary>
    /// The unchecked casts assume each id carries its matching message type.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case 1575:
				GcFriendSearch FriendSearch = message as GcFriendSearch;
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetFriendByRank, FriendSearch);
                break;
			case 1562:
				GcFriendAdd FriendAdd = message as GcFriendAdd;
				// Error code 1 counts as success and also updates the add-friend button through
				// EveryInfoPanelProxy.Instance. Codes 2 and 3 show their own texts, and any other
				// code is shown as a number.
				if(FriendAdd.errorCode == 1){
					TipsProxy.Instance.SetData(TextData.OneKeyGZ);
					EveryInfoPanelProxy.Instance.SetAddFriendBtn(true);
				}else if(FriendAdd.errorCode == 2){
					TipsProxy.Instance.SetData(TextData.GZQues1);
				}else if(FriendAdd.errorCode == 3){
					TipsProxy.Instance.SetData(TextData.GZQues2);
				}else
				{
					TipsProxy.Instance.SetData(FriendAdd.errorCode+"错误码");
				}
				break;
        }
    }
}
