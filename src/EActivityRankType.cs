/// <summary>
/// Rank kinds in On_requestMyPveActivityRankResult.
/// </summary>
public enum EActivityRankType
{
    Personal = 0,
    Guild = 1,
}
