// Who killed the player's snake and its size, sent with the transmit-dead events.
// A struct: SceneSnakeManager fills a field of it without creating one.
public struct DieInfo
{
    /// <summary>
    /// As a struct, every assignment or argument copies all three fields.
    /// </summary>
    public string Killname;
    public int length;
    public int Maxlength;
}
