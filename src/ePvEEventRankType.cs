/// <summary>
/// Board kinds sent with RequestPveActivityLeaderboard.
/// </summary>
public enum ePvEEventRankType
{
    Today = 0,
    All = 1,
}
