using UnityEngine;

/// <summary>
/// One line of the PVE event leaderboard: place, name, level and points.
/// </summary>
public class LeaderBoardPveEventItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLabel;

    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_LevelLabel;

    [SerializeField]
    private NGUILabel m_ScoreLabel;

    public void Set(SPvPLeaderBoardInfo pInfo)
    {
        m_RankLabel.text = pInfo.rank.ToString();
        m_NameLabel.text = pInfo.nickname;
        m_LevelLabel.text = string.Format(StringLoc.Loc("UI_Top_Level"), pInfo.level);
        m_ScoreLabel.text = pInfo.score.ToString();
    }
}
