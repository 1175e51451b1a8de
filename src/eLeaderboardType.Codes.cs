/// <summary>
/// Leaderboard kinds of the PvE event board; the values are those of ELeaderboardType.
/// </summary>
public enum eLeaderboardType
{
    Top = ELeaderboardType.eLeaderboardType_Top,
    Mine = ELeaderboardType.eLeaderboardType_Near,
}
