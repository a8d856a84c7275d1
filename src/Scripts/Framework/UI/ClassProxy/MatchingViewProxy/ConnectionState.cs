// State of a game socket, sent with GameEventDefine.System_Action_ConnectState.
public enum ConnectionState
{
    Connected,
    Disconnected,
}
