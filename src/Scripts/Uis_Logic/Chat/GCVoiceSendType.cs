// Where a recorded voice message is sent.
public enum GCVoiceSendType
{
    WorldChat,
}
