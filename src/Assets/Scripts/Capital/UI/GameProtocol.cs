// Id of the flower-sent reply that SendFlowerView waits for (same numbering as MsgIdDefine).
public enum GameProtocol
{
    S2C_ROLE_SEND_FLOWER = 1580,    // reply to CgFriendSendGift (1579)
}
