namespace GameServer
{
    /// <summary>The world boss's tries bought and drop chosen, and the day's elite boss.</summary>
    public partial class Player
    {
        /// <summary>World boss tries bought today.</summary>
        public int BossBuys;
        /// <summary>The place in the world boss's DropItemList (Raid.RaidBoss) of the drop its killer gets.</summary>
        public int BossRewardIndex;
        /// <summary>Today's elite boss; null until called.</summary>
        public SBossInfo EliteBoss;
        public int EliteBossAttacks;
    }
}
