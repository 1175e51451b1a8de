using System.Collections.Generic;
using LogicModule;

/// <summary>
/// The boss of a boss battle. It shows weaknessCount weak points, each of an element from
/// weaknessElement; a hit of that element breaks the point and hurts the boss double.
/// </summary>
public class RaidBoss : Agent
{
    public List<RaidBossWeakness> weakness = new List<RaidBossWeakness>();

    public List<int> weaknessElement = new List<int>();

    public int weaknessCount;

    public RaidBoss()
    {
        type = AgentType.Boss;
    }
}
