using UnityEngine;

/// <summary>
/// A row of the ranking of guilds by power: rank, badge, name, level and power.
/// </summary>
public class GuildPowerRankItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLab;
    [SerializeField]
    private GuildBadgeItem m_Badge;
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private NGUILabel m_PowerLab;

    public void Set(int rank, GuildInfo info)
    {
        m_RankLab.text = rank.ToString();
        m_Badge.Set(info.GuildBadge);
        m_NameLab.text = info.GuildName;
        m_LevelLab.text = string.Format(StringLoc.Loc("tLv"), info.GuildLevel);
        m_PowerLab.text = info.GuildPower.ToString();
    }
}
