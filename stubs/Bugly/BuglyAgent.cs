// Stand-in for the Bugly crash-report SDK: BuglyAgent accepts its set-up calls and reports nothing; it keeps the settings.
public static class BuglyAgent
{
    public static bool DebugMode { get; private set; }
    public static string AppId { get; private set; }
    public static bool ExceptionHandlerEnabled { get; private set; }
    public static string Channel { get; private set; }
    public static string Version { get; private set; }
    public static string User { get; private set; }
    public static long Delay { get; private set; }

    public static void ConfigDebugMode(bool enable)
    {
        DebugMode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
    }

    public static void EnableExceptionHandler()
    {
        ExceptionHandlerEnabled = true;
    }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel;
        Version = version;
        User = user;
        Delay = delay;
    }
}
