using UnityEngine;

/// <summary>
/// A card's basic information: its name in its rarity colour, its level and its experience.
/// </summary>
public class CardBaseInfo : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Name;

    [SerializeField]
    private NGUILabel m_Level;

    [SerializeField]
    private NGUILabel m_Exp;

    [SerializeField]
    private NGUISlider m_ExpBar;

    public void Set(CardInfo pCardInfo)
    {
        m_Name.text = string.Format(CardTool.GetCardNameColor(pCardInfo), pCardInfo.CardName);
        m_Level.text = string.Format(StringLoc.Loc("fLV"), pCardInfo.Level);
        // Experience is counted within the level, against what the next level needs.
        int needExp = DataManager.Instance.ExpData.ContainsKey(pCardInfo.Level) ? pCardInfo.NeedExp : 0;
        m_Exp.text = string.Format("{0}/{1}", pCardInfo.EXP, needExp);
        m_ExpBar.sliderValue = needExp > 0 ? Mathf.Clamp01((float)pCardInfo.EXP / needExp) : 1f;
    }
}
