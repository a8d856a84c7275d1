using Protocol;

// Opens the chat panel: type is the tab ChatProxy shows (2 private chat with roleInfo/friendInfo, 4 team chat).
public class SiLiaoInfoMsg
{
    public int type;
    public PsRoleInfo roleInfo;
    public PsFriendInfo friendInfo;
}
