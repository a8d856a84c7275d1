// Stand-in for the Bugly crash-report SDK: BuglyAgent accepts its set-up calls and reports nothing.
public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
    }

    /// <summary>
    /// Empty here; the real BuglyAgent starts crash reporting with this app id.
    /// </summary>
    public static void InitWithAppId(string appId)
    {
    }

    public static void EnableExceptionHandler()
    {
    }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
    }
}
