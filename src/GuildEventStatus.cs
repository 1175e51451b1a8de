/// <summary>
/// Values of PlayerInfomation.GuildDailyStatus; see EGuildDailyStatus.
/// </summary>
public enum GuildEventStatus
{
    GuildEventStatus_Rewarded = 1,
}
