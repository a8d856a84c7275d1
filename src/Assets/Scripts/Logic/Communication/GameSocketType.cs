// The two server connections: lobby (Room) and battle (Fight).
public enum GameSocketType
{
    None,
    Room,
    Fight,
}
