// Kind of a chat line.
public enum ChatType
{
    Message,
    Voice,
}
