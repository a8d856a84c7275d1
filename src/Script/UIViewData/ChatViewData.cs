/*
 * Routes server packets for the chat window. It turns world and personal chat messages into game
 * events and shows a tip for friend-add results with codes 1 to 3.
 */
using UnityEngine;
using FrameBase;
using Protocol;
public class ChatViewData:IMessageHandler,IUIData
{
	public ChatViewData()
	{
	}

	/// <summary>
	/// Registers for the same two packet ids that UnRegistMessageHandler removes, so the two calls
	/// should be paired.
	/// </summary>
	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler((int)PacketDefine.GC_CHAT_MESSAGE_RECEIVE, this);
		CommunicationCenter.Instance.RegistMessageHandler((int)PacketDefine.GC_FRIEND_ADD,this);
	}

	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler((int)PacketDefine.GC_CHAT_MESSAGE_RECEIVE, this);
		CommunicationCenter.Instance.UnRegistMessageHandler((int)PacketDefine.GC_FRIEND_ADD,this);
	}

	public void HandleMessage(object message,int id)
	{
		if(id==(int)PacketDefine.GC_CHAT_MESSAGE_RECEIVE)
		{
			GcChatMessageReceive re=message as GcChatMessageReceive;
			// Other room types are dropped here without raising any event.
			if(re.type==PsChatRoomType.CHAT_WORLD)
			{
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_WordChat2,re);

			}
			else if(re.type==PsChatRoomType.CHAT_PERSONAL)
			{
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSiLiaoContent,re);
			}
		}
		else if(id==(int)PacketDefine.GC_FRIEND_ADD)
		{
			GcFriendAdd re=message as GcFriendAdd;
			// Codes other than 1, 2 and 3 show no tip.
			if(re.errorCode==1)
			{
				TipsProxy.Instance.SetData(TextData.OneKeyGZ);
			}
			else if(re.errorCode==2)
			{
				TipsProxy.Instance.SetData(TextData.GZQues1);
			}
			else if(re.errorCode==3)
			{
				TipsProxy.Instance.SetData(TextData.GZQues2);
			}
		}
	}
}
