/// <summary>
/// Kind of battle agent. A Boss gets the boss health bar, a BossWeakness is a raid boss's weak point
/// (shown as a fake agent), a Totem turns to face what it aims at.
/// </summary>
public enum AgentType
{
    Normal,
    Boss,
    BossWeakness,
    Totem,
}
