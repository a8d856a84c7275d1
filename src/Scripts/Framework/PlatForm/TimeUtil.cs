using System;

// Time helpers the platform reports use.
public static class TimeUtil
{
    // Seconds since 1970-01-01 UTC.
    public static long GetCurrentTimeUnix()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
