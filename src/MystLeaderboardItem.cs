using UnityEngine;

/// <summary>
/// One player on the guild myst leaderboard: place, name, guild and score.
/// </summary>
public class MystLeaderboardItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLabel;

    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_GuildLabel;

    [SerializeField]
    private NGUILabel m_ScoreLabel;

    public void Set(GuildMyst_SelfRank pData)
    {
        m_RankLabel.text = pData.Rank.ToString();
        m_NameLabel.text = pData.Nickname;
        m_GuildLabel.text = pData.GuildName;
        m_ScoreLabel.text = pData.Score.ToString();
    }
}
