/// <summary>
/// One reward of a guild boss. DataManager.ParseRaidGuildBossRewardData reads no table, so nothing
/// builds these yet.
/// </summary>
public class RaidGuildBossRewardData
{
    public int BossID { get; set; }

    public int ItemId { get; set; }

    public int ItemCount { get; set; }
}
