using System;

/// <summary>
/// The game server's clock. Server times are Unix seconds (UTC); Sync takes the server's current
/// time and keeps its offset from this machine's clock, and every read adds that offset.
/// </summary>
public static class SyncTime
{
    private static readonly DateTime s_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private static TimeSpan s_Offset = TimeSpan.Zero;

    public static void Sync(long serverTime)
    {
        s_Offset = s_Epoch.AddSeconds(serverTime) - DateTime.UtcNow;
    }

    /// <summary>Server time, UTC.</summary>
    public static DateTime UtcNow
    {
        get { return DateTime.UtcNow + s_Offset; }
    }

    /// <summary>Server time in this machine's time zone.</summary>
    public static DateTime Now
    {
        get { return UtcNow.ToLocalTime(); }
    }

    public static DateTime GetSystemTime()
    {
        return UtcNow;
    }

    /// <summary>Server time in Unix seconds.</summary>
    public static long GetSystemTimeLong()
    {
        return (long)(UtcNow - s_Epoch).TotalSeconds;
    }

    /// <summary>Time left until the server time endTime (Unix seconds); negative once it has passed.</summary>
    public static TimeSpan GetLeftTime(long endTime)
    {
        return s_Epoch.AddSeconds(endTime) - UtcNow;
    }

    /// <summary>Time left until the given hour of the server's day (24 is the end of the day); the next day's once it has passed.</summary>
    public static TimeSpan GetNowDayLeftTime(int hour)
    {
        DateTime now = UtcNow;
        DateTime target = now.Date.AddHours(hour);
        if (target <= now)
            target = target.AddDays(1);
        return target - now;
    }
}
