/// <summary>
/// Codes of the daily reward and month card screens.
/// </summary>
public class MissionEnum
{
    /// <summary>
    /// E_MonthCardType as held in PlayerInfomation.GoldMonthCardType: 2 is the lifetime card.
    /// </summary>
    public enum MonthCardType
    {
        TempMonthCard = 1,
        OldMonthCard = 2,
    }

    /// <summary>
    /// Per-day state in dayRewardStatusVec: 0 not reached, 1 claimable, 2 claimed.
    /// </summary>
    public enum RewardMissionState
    {
        Received = 2,
    }
}
