/// <summary>
/// Which line of maps a PVEHomeNormalItem lists; the values are LevelData.MapTypeSub.
/// </summary>
public enum MapType
{
    MAP_Normal = 1,
    MAP_Hard = 2,
    MAP_Event = 3,
}
