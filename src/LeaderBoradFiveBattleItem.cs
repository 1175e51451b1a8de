using UnityEngine;

/// <summary>
/// One line of the five-battle leaderboard: place, name, level and score.
/// </summary>
public class LeaderBoradFiveBattleItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RankLabel;

    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_LevelLabel;

    [SerializeField]
    private NGUILabel m_ScoreLabel;

    public void Set(Fight5_RankingsData pData)
    {
        m_RankLabel.text = pData.Rank.ToString();
        m_NameLabel.text = pData.Nickname;
        m_LevelLabel.text = string.Format(StringLoc.Loc("UI_Top_Level"), pData.Level);
        m_ScoreLabel.text = pData.Score.ToString();
    }
}
