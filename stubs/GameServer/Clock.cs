using System;

namespace GameServer
{
    /// <summary>Server time as the client takes it: Unix seconds (UTC); a game day runs from UTC midnight.</summary>
    public static class Clock
    {
        public static long Unix(DateTime utc)
        {
            return new DateTimeOffset(utc, TimeSpan.Zero).ToUnixTimeSeconds();
        }

        /// <summary>When the game day of the given time ends (the daily counters reset).</summary>
        public static long DayEnd(DateTime utc)
        {
            return Unix(utc.Date.AddDays(1));
        }
    }
}
