namespace GameServer
{
    /// <summary>An attack on the world boss: the boss, its health when the fight began and the attack type (EBossAttackType).</summary>
    public class BossGame : BattleGame
    {
        public SBossInfo Boss;
        public long StartHealth;
        public int AttackType;
    }
}
