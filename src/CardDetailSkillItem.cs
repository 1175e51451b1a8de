using UnityEngine;

/// <summary>
/// A skill page of the card detail dialog: the skill's name, level and description. Page 1 of the
/// dialog is the card itself, so the skill pages are numbered from 2.
/// </summary>
public class CardDetailSkillItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_DesLab;
    [SerializeField]
    private NGUILabel m_PageLab;

    public void Set(int skillID, int page)
    {
        m_PageLab.text = page.ToString();
        if (!DataManager.Instance.SkillData.ContainsKey(skillID))
        {
            m_NameLab.text = StringLoc.Loc("tNothing");
            m_DesLab.text = string.Empty;
            return;
        }
        SkillData data = DataManager.Instance.SkillData[skillID];
        m_NameLab.text = string.Format("{0} Lv.{1}", data.Name, data.Level);
        m_DesLab.text = data.Des;
        m_DesLab.FitLabel();
    }
}
