/// <summary>
/// Per-day state in SDayReward's dayRewardStatusVec: 0 not reached, 1 claimable, 2 claimed.
/// </summary>
public enum DayRewardStatus
{
    GetAble = 1,
}
