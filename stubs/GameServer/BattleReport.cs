namespace GameServer
{
    /// <summary>
    /// A fight against another player's team (arena, mine) as one side keeps it: the report the
    /// client lists and the fight's replay, which it can ask for and watch.
    /// </summary>
    public class BattleReport
    {
        /// <summary>SBattlefieldReport.flag: the attacker won (Read is BattlefieldReportFlag.Read).</summary>
        public const int FLAG_WON = 1;
        /// <summary>SBattlefieldReport.flag: the defender has challenged the attacker back.</summary>
        public const int FLAG_REVENGED = 4;

        public SBattlefieldReport Report;
        public string Replay;
        /// <summary>The other side of the fight.</summary>
        public Player Other;
    }
}
