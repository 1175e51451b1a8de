/*
 * Fills two labels with a card's active-skill text and leader-skill text. The skill details come
 * from DataManager's SkillData table and are formatted through localized StringLoc templates. Set
 * stores the card and calls Init. For a null card, Init writes the "none" text into both labels;
 * otherwise it fills each label separately. The active label prefers the card's own learned
 * version of the skill over the table default. The leader label's wording depends on whether the
 * card is shown as part of a team.
 */
using UnityEngine;

public class CardSKillItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_ActiverSkillLab;
    [SerializeField]
    private NGUILabel m_LeaderSkilLab;

    CardInfo m_CardInfo;

    // Use this for initialization
    void Start()
    {

    }

    public void Set(CardInfo pCardInfo,bool IsTeam)
    {
        m_CardInfo = pCardInfo;
        Init(IsTeam);
    }

    /// <summary>
    /// The early return for a null card is needed because both setters below dereference m_CardInfo
    /// without checking it.
    /// </summary>
    void Init(bool IsTeam)
    {
        if (m_CardInfo == null)
        {
            if (m_ActiverSkillLab != null)
            {
                m_ActiverSkillLab.text = string.Format(StringLoc.Loc("tActiverSkillNo"), StringLoc.Loc("tNothing"));
            }

            if (m_LeaderSkilLab != null)
            {
                m_LeaderSkilLab.text = string.Format( StringLoc.Loc("tCardLaderSkillNo"),StringLoc.Loc("tNothing"));
            }
			return;
        }


        SetActiverText();
        SetLeaderSkillText(IsTeam);
    }

    void SetActiverText()
    {
    	// Integer division of Data.Skill[0] by 1000 gives the key under which the card's Skill
    	// dictionary holds its current version of that skill. For example, 12003 gives key 12, and
    	// the ID stored under key 12 is what gets looked up.
    	int leadingSkillID = m_CardInfo.Data.Skill[0]/1000;
    	if(m_CardInfo.Skill.ContainsKey(leadingSkillID))
    	{
    	    int nID = m_CardInfo.Skill[leadingSkillID].ID;
        	if (DataManager.Instance.SkillData.ContainsKey(nID))
        	{
            	// Each template receives the name, level and description as arguments 0, 1 and 2,
            	// in that order.
            	string tName = DataManager.Instance.SkillData[nID].Name;
            	int tLevel = DataManager.Instance.SkillData[nID].Level;
            	string tDes = DataManager.Instance.SkillData[nID].Des;
            	if (m_ActiverSkillLab != null)
            	{
                	m_ActiverSkillLab.text = string.Format(StringLoc.Loc("tActiverSkill2"), tName, tLevel, tDes);
            	}

				return;
        	}
    	}
    	
        // This fallback uses the table's own ID in Data.Skill[0]. It applies when the card has no
        // entry under the key, or when that entry's ID is missing from SkillData.
        if (DataManager.Instance.SkillData.ContainsKey(m_CardInfo.Data.Skill[0]))
        {
            int nID = m_CardInfo.Data.Skill[0];
            string tName = DataManager.Instance.SkillData[nID].Name;
            int tLevel = DataManager.Instance.SkillData[nID].Level;
            string tDes = DataManager.Instance.SkillData[nID].Des;
            if (m_ActiverSkillLab != null)
            {
                m_ActiverSkillLab.text = string.Format(StringLoc.Loc("tActiverSkill2"), tName, tLevel, tDes);
            }

			return;
        }

		// This is reached only when neither ID is in SkillData. The "tNothing" string is used as a
		// format with no arguments.
		if (m_ActiverSkillLab != null)
        {
            m_ActiverSkillLab.text = string.Format(StringLoc.Loc("tNothing"));
        }
    }

    void SetLeaderSkillText(bool IsTeam)
    {
        LogManager.Log_Debug("LeaderSkill ID:" + m_CardInfo.Data.LeaderSkill);
        // A leader skill ID of zero or below means the card has no leader skill, and an ID missing
        // from SkillData takes the same branch. In team mode the templates are tCardLaderSkill3,
        // or tCardLaderSkillNo with tNothing2. Outside team mode they are tCardLaderSkill2, or
        // tNothing3.
        if (m_CardInfo.Data.LeaderSkill > 0 && DataManager.Instance.SkillData.ContainsKey(m_CardInfo.Data.LeaderSkill))
        {
            string tName = DataManager.Instance.SkillData[m_CardInfo.Data.LeaderSkill].Name;
            string tDes = DataManager.Instance.SkillData[m_CardInfo.Data.LeaderSkill].Des;
            int tLevel = DataManager.Instance.SkillData[m_CardInfo.Data.LeaderSkill].Level;
            if (m_LeaderSkilLab != null)
            {
                if (IsTeam)
                {
                    m_LeaderSkilLab.text = string.Format( StringLoc.Loc("tCardLaderSkill3"),tName, tLevel, tDes);
                }
                else
                {
                    m_LeaderSkilLab.text = string.Format(StringLoc.Loc("tCardLaderSkill2"), tName, tLevel, tDes);        
                }  
            }
        }
        else
        {
            if (m_LeaderSkilLab != null)
            {
                if (IsTeam)
                {
                    m_LeaderSkilLab.text = string.Format(StringLoc.Loc("tCardLaderSkillNo"), StringLoc.Loc("tNothing2"));
                }
                else
                {
                    m_LeaderSkilLab.text = string.Format(StringLoc.Loc("tNothing3"));
                }    
                
            }
        }
    }

}
