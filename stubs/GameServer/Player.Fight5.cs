using System.Collections.Generic;

namespace GameServer
{
    /// <summary>Five-battle: the run under way, the attack tickets, the scores of the day and the season, five-battle money.</summary>
    public partial class Player
    {
        /// <summary>The run's round (1 to the last of Fight5.FightRound); 0 while no run is under way.</summary>
        public int Fight5Round;
        /// <summary>The run's score now, and the base score it started from.</summary>
        public int Fight5Score;
        public int Fight5BaseScore;
        /// <summary>The round opponent's cards shown for gold: a bit per card place, and how many.</summary>
        public uint Fight5OpenMask;
        public int Fight5OpenCount;
        /// <summary>The run's opponents, one a round in order.</summary>
        public readonly List<Player> Fight5Opponents = new List<Player>();
        public int Fight5Tickets = GameEnum.FiveBattleAttackNum;
        /// <summary>Unix time the next ticket comes, while the tickets are below the maximum.</summary>
        public long Fight5TicketTime;
        public int Fight5Money;
        public int Fight5TodayScore;
        public int Fight5SeasonScore;
        /// <summary>Unix start of the season Fight5SeasonScore belongs to.</summary>
        public long Fight5Season;
    }
}
