// Ids of the chat screen's server messages (same numbering as MsgIdDefine).
public enum PacketDefine
{
    GC_FRIEND_ADD = 1562, // GcFriendAdd (0x61A)
    GC_CHAT_MESSAGE_RECEIVE = (int)MsgIdDefine.ChatMessageReceivep, // GcChatMessageReceive
}
