/// <summary>
/// CardSubData.Rating: 0 is the best ("sss") and 5 the lowest ("C").
/// </summary>
public enum EQualityRankType
{
    EX = 0,
    SS = 1,
    S = 2,
    A = 3,
    B = 4,
    C = 5,
}
