using UnityEngine;

/// <summary>
/// A row of a guild PvE stage's damage ranking: rank, member and damage done.
/// </summary>
public class GuildRankItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLab;
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_DamageLab;

    public void Set(GuildPveRankings info, int rank)
    {
        m_RankLab.text = rank.ToString();
        m_NameLab.text = info.Name;
        m_DamageLab.text = info.Damage.ToString();
    }
}
