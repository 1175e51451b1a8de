/// <summary>
/// LevelupRewardInfo.flag: 1 reached and claimable, 2 claimed.
/// </summary>
public enum PlayerLevelUpRewardState
{
    Complete = 1,
}
