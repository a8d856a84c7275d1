// A message with its id, as queued and dispatched by CommunicationCenter.
public class MessageObject
{
    public int CmdID;
    public object Obj;
}
