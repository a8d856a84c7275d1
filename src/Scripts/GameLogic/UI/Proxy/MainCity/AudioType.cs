// Channel AudioManager.PlayAudio plays a sound on.
public enum AudioType
{
    ImmediatelyAudio,
    BlackAudio,
    FoodAudio,
    ToolsAudio,
    SequenceAudio,
    VoiceSound,
    SpeedVoice,
}
