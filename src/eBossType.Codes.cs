/// <summary>
/// SBossInfo.bossType codes as Panel_BossInfo compares them: the world (raid) boss is 0, in the
/// numbering of EBossType.
/// </summary>
public static class eBossType
{
    public const int BossTypeRaid = 0;
}
