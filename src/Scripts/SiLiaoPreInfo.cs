using Protocol;

// A private chat entry clicked in the list (Action_TransmitSiLiaoPre).
public class SiLiaoPreInfo
{
    public PsRoleInfo roleInfo;
    public PsFriendInfo friendInfo;
    public string roomID;
}
