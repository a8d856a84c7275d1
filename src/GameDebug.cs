using UnityEngine;

// The game's log: hands its messages on to the engine's log.
public static class GameDebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    /// <summary>
    /// Behaves exactly like LogError: both pass the message to Debug.LogError.
    /// </summary>
    public static void GameLogError(object message)
    {
        Debug.LogError(message);
    }
}
