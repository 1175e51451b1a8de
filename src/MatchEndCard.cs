using UnityEngine;

/// <summary>
/// A card of the team on a battle result: the card itself, its level and its experience bar.
/// Slots start hidden and Set shows them.
/// </summary>
public class MatchEndCard : MonoBehaviour
{
    [SerializeField]
    private Cardholder m_CardHolder;

    [SerializeField]
    private NGUILabel m_LevelLabel;

    [SerializeField]
    private NGUISlider m_ExpSlider;

    /// <summary>A null card (the empty slots Panel_ExpeditionSubResult passes) hides the slot.</summary>
    public void Set(CardInfo pCardInfo)
    {
        gameObject.SetActive(pCardInfo != null);
        if (pCardInfo == null)
        {
            return;
        }
        m_CardHolder.Set(pCardInfo);
        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = string.Format(StringLoc.Loc("UI_Top_Level"), pCardInfo.Level);
        }
        if (m_ExpSlider != null)
        {
            // A level missing from the experience table (the top level) shows a full bar.
            int need = DataManager.Instance.ExpData.ContainsKey(pCardInfo.Level) ? pCardInfo.NeedExp : 0;
            m_ExpSlider.sliderValue = need > 0 ? Mathf.Clamp01((float)pCardInfo.EXP / need) : 1f;
        }
    }
}
