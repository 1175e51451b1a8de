/// <summary>
/// Achievement criteria types (AchievementData.CriteriaType) that GetNextAchievementId treats
/// specially. 34 and 35 are taken by the invite criteria (see CriteriaType).
/// </summary>
public enum AchievementType
{
    EachPassMap = 36,
    EachPassDataMap = 37,
    EachCard = 38,
}
