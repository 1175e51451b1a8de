/// <summary>
/// LevelData.MapTypeSub: 1 normal, 2 hard, 3 event, 4 island, 5 guild, 6 nightmare.
/// </summary>
public enum ExpMapLevelSubType
{
    ExpMapLevelSubType_LostIsland = 4,
}
