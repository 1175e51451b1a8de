using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The PvE event, as this server schedules it: one, opening when the server starts (or
    /// $GAME_PVE_EVENT_START hours later; less than 0: earlier), its maps (maplist.basic's event
    /// line) open for EVENT_DAYS days, the points won twice over on its last day, and what was won
    /// spendable for POINT_DAYS days more. The boards rank the players by the points they won.
    /// </summary>
    public partial class World
    {
        private const int EVENT_DAYS = 7;
        private const int POINT_DAYS = 1;

        public readonly DateTime EventStart = DateTime.UtcNow.AddHours(EventStartHours());

        public DateTime EventEnd
        {
            get { return EventStart.AddDays(EVENT_DAYS); }
        }

        public DateTime PointEnd
        {
            get { return EventEnd.AddDays(POINT_DAYS); }
        }

        public DateTime DoubleBegin
        {
            get { return EventEnd.AddDays(-1); }
        }

        public bool EventRunning(DateTime now)
        {
            return now >= EventStart && now < EventEnd;
        }

        /// <summary>The players who won points (today's or all the event's), the most first.</summary>
        public List<Player> EventBoard(bool today, DateTime now)
        {
            List<Player> board = new List<Player>();
            foreach (Account account in m_Accounts.Values)
            {
                if (account.Player != null && EventScore(account.Player, today, now) > 0)
                {
                    board.Add(account.Player);
                }
            }
            board.Sort((a, b) =>
            {
                int byScore = EventScore(b, today, now).CompareTo(EventScore(a, today, now));
                return byScore != 0 ? byScore : a.Id.CompareTo(b.Id);
            });
            return board;
        }

        public static int EventScore(Player player, bool today, DateTime now)
        {
            if (!today)
            {
                return player.PveActivity.tobalpointNumber;
            }
            return player.Day == now.Date ? player.PveActivity.todayGetpointNumber : 0;
        }

        private static int EventStartHours()
        {
            int hours;
            return int.TryParse(Environment.GetEnvironmentVariable("GAME_PVE_EVENT_START"), out hours) ? hours : 0;
        }
    }
}
