/// <summary>
/// Values of PlayerInfomation.GuildDailyStatus; 1 (GuildEventStatus_Rewarded) means taken.
/// </summary>
public enum EGuildDailyStatus
{
    EGDS_Ongoing = 0,
}
