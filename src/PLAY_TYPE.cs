/// <summary>
/// LevelData.MapTypeSub of maps that offer a second mode: N2 and elite boss RPG.
/// </summary>
public enum PLAY_TYPE
{
    PlayType_102_N2 = 102,
    PlayType_109_EliteBoss_RPG = 109,
}
