/// <summary>
/// Fight5_FightType codes: 0 normal, 1 super fight.
/// </summary>
public static class SelectFighType
{
    public const int Normal_Fight = 0;
}
