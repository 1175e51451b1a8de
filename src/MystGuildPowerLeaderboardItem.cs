using UnityEngine;

/// <summary>
/// One guild on the guild myst leaderboard: place, name and power.
/// </summary>
public class MystGuildPowerLeaderboardItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLabel;

    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_PowerLabel;

    public void Set(GuildMyst_GuildRank pData)
    {
        m_RankLabel.text = pData.Rank.ToString();
        m_NameLabel.text = pData.GuildName;
        m_PowerLabel.text = pData.Power.ToString();
    }
}
