using UnityEngine;

/// <summary>
/// The win line of the five-battle result: the round now reached, the score carried into it, and
/// whether the fight was a super (double) fight.
/// </summary>
public class FiveBattleWinResultItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_RoundLab;
    [SerializeField]
    private NGUILabel m_ScoreLab;
    [SerializeField]
    private GameObject m_SuperObj;

    public void Set(int score, int round, bool isSuper)
    {
        m_RoundLab.text = round.ToString();
        m_ScoreLab.text = string.Format(StringLoc.Loc("tFiveBattlePoints"), score);
        NGUITools.SetActive(m_SuperObj, isSuper);
    }
}
