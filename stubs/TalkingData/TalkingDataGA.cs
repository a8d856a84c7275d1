// Stand-in for the TalkingData game analytics SDK: TalkingDataGA accepts the session and event reports and sends nothing; it keeps the last ones.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static string AppId { get; private set; }
    public static string ChannelId { get; private set; }
    public static bool IsStarted { get; private set; }
    public static string LastEventId { get; private set; }
    public static Dictionary<string, object> LastEventParameters { get; private set; }

    public static void OnStart(string appId, string channelId)
    {
        AppId = appId;
        ChannelId = channelId;
        IsStarted = true;
    }

    public static void OnEnd()
    {
        IsStarted = false;
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        LastEventId = actionId;
        // The game reuses one dictionary for every event, so keep a copy.
        LastEventParameters = parameters == null ? null : new Dictionary<string, object>(parameters);
    }
}
