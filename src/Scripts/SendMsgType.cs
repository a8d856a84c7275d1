// Which friend list a social entry belongs to.
public enum SendMsgType
{
    Guanzhu,
    Fensi,
    Invite,
    Bliack,
}
