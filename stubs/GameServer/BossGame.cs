namespace GameServer
{
    /// <summary>An attack on a world or guild boss: the boss, its health when the fight began, the attack type (EBossAttackType) and the boss's attack change.</summary>
    public class BossGame : BattleGame
    {
        public SBossInfo Boss;
        /// <summary>The guild whose boss it is; null for the world boss.</summary>
        public Guild Guild;
        public long StartHealth;
        public int AttackType;
        /// <summary>The fraction added to the boss's attack (MainGame.CreateBossGame's bossEnhance).</summary>
        public float Enhance;
    }
}
