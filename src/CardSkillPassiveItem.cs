/*
 * Lists a card's passive skills in a fixed set of labels. Set walks table skill slots 1 to 6. For
 * each nonzero ID, it shows the card's own version when its Skill dictionary has the key ID/1000,
 * and the table ID otherwise. Each skill found fills the next label through the tPassiveSkill2
 * template. Unused labels are hidden, and when no skill is found the first label shows the "none"
 * text.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardSkillPassiveItem : MonoBehaviour
{
    CardInfo m_CardInfo;

    [SerializeField]
    private List<NGUILabel> m_PassiveSkill = new List<NGUILabel>();

    // Use this for initialization
    void Start()
    {

    }

    public void Set(CardInfo tCardInfo)
    {
        m_CardInfo = tCardInfo;
        int index = 0;
        // Slot 0 is not included here; it holds the active skill.
        for (int i = 1; i < 7; ++i)
        {
            if (m_CardInfo.Data.Skill[i] != 0)
            {
                int skillid = m_CardInfo.Data.Skill[i];
                // Integer division gives the dictionary key; for example, 31002 / 1000 gives 31.
                int k = m_CardInfo.Data.Skill[i] / 1000;
                bool isBetterPassive = m_CardInfo.Skill.ContainsKey(k);

                //配置表中的被动技能是否不是进化后的技能 //
                if (isBetterPassive == false)
                {
                    if (DataManager.Instance.SkillData.ContainsKey(skillid))
                    {
                        // index advances only when a skill ID is found in SkillData, so missing
                        // IDs leave no gaps. There must be at least as many labels as skills
                        // found.
                        NGUITools.SetActive(m_PassiveSkill[index].gameObject, true);

                        string tName = DataManager.Instance.SkillData[skillid].Name;
                        int tLevel = DataManager.Instance.SkillData[skillid].Level;
                        string tDes = DataManager.Instance.SkillData[skillid].Des;
                        if (m_PassiveSkill[index] != null)
                        {
                            m_PassiveSkill[index].text = string.Format(StringLoc.Loc("tPassiveSkill2"), tName, tLevel, tDes);
                            index++;
                        }
                    }
                }
                else
                {

                    int nID = m_CardInfo.Skill[k].ID;
                    if (DataManager.Instance.SkillData.ContainsKey(nID))
                    {
                        NGUITools.SetActive(m_PassiveSkill[index].gameObject, true);

                        string tName = DataManager.Instance.SkillData[nID].Name;
                        int tLevel = DataManager.Instance.SkillData[nID].Level;
                        string tDes = DataManager.Instance.SkillData[nID].Des;
                        if (m_PassiveSkill[index] != null)
                        {
                            m_PassiveSkill[index].text = string.Format(StringLoc.Loc("tPassiveSkill2"), tName, tLevel, tDes);
                            index++;
                        }
                    }
                }
            }
        }

        // When nothing was found, labels from 1 onward are hidden and label 0 stays visible for
        // the "none" text. Otherwise every label from index onward is hidden.
        if (index == 0)
        {
            for (int j = 1; j < m_PassiveSkill.Count; ++j)
            {
                NGUITools.SetActive(m_PassiveSkill[j].gameObject, false);
            }

            if (m_PassiveSkill[0] != null)
            {
                m_PassiveSkill[0].text = string.Format(StringLoc.Loc("tPassiveSkillNo"),StringLoc.Loc("tNothing"));
            }

        }
        else
        {
            for (int j = index; j < m_PassiveSkill.Count; ++j)
            {
                NGUITools.SetActive(m_PassiveSkill[j].gameObject, false);
            }
        }
    }
}
