using UnityEngine;

/// <summary>
/// One line of a boss damage leaderboard: place, name and damage.
/// </summary>
public class LeaderboardItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLabel;

    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_ScoreLabel;

    /// <summary>
    /// A rank of 0 or less means not ranked and shows "-".
    /// </summary>
    public void Set(int pRank, string pName, string pScore)
    {
        m_RankLabel.text = pRank > 0 ? pRank.ToString() : "-";
        m_NameLabel.text = pName;
        m_ScoreLabel.text = pScore;
    }

    public void MakeEmpty()
    {
        m_RankLabel.text = "-";
        m_NameLabel.text = string.Empty;
        m_ScoreLabel.text = string.Empty;
    }
}
