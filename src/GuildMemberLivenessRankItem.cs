using UnityEngine;

/// <summary>
/// A row of the guild's daily activity ranking: rank, member and the member's activity points of the
/// day.
/// </summary>
public class GuildMemberLivenessRankItem : MonoBehaviour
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
        m_ScoreLab.text = info.MemberDailyLiveness.ToString();
    }
}
