/// <summary>
/// SDailyMissionTrackInfo.state: 4 is complete and claimable (see GameEnum.MissionState).
/// </summary>
public enum PlayerMissionInfoState
{
    Complete = 4,
}
