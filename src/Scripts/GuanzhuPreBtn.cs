// The friend entry whose button was clicked (Action_TransmitClickBtn).
public class GuanzhuPreBtn
{
    public string roleID;
    public SendMsgType type;
}
