using LogicModule;

/// <summary>
/// A weak point of a raid boss: 1 health, its element in attackType. It never acts.
/// </summary>
public class RaidBossWeakness : Agent
{
    public RaidBoss owner;

    public RaidBossWeakness()
    {
        type = AgentType.BossWeakness;
    }
}
