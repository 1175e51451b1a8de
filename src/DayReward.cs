/// <summary>
/// The state of one sign-in day in SDayReward.dayRewardStatusVec; the server also sends 2 for a
/// reward already taken.
/// </summary>
public enum DayReward
{
    AllowReward = 1,
}
