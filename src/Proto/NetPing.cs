// Ping of the battle server: a heartbeat on the Fight connection.
using FrameBase;
using Protocol;

public class NetPing
{
    public void SendPing()
    {
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgHeart>((int)CommandDefine.CGHeart, true);
    }
}
