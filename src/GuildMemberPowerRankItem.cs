using UnityEngine;

/// <summary>
/// A row of the guild's team power ranking: rank, member and the member's strongest team power.
/// </summary>
public class GuildMemberPowerRankItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLab;
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_ScoreLab;

    public void Set(GuildMemberInfo info, int rank)
    {
        m_RankLab.text = rank.ToString();
        m_NameLab.text = info.MemberName;
        m_ScoreLab.text = info.MemberMaxPower.ToString();
    }
}
