using Protocol;

// A friend entry sent to the social info panel (Action_TransmitGuanZhuInfo).
public class GuanzhuPreSiliaoInfo
{
    public PsFriendInfo FriendInfo;
    public SendMsgType type;
    // -1 online, -2 offline
    public int state;
}
