/*
 * Shows eleven stat rows that compare a new equipment against an old one: four base stats, then
 * seven secondary stats. Set stores both infos and runs Init, which fills the base rows (InitOne)
 * and then the secondary rows (InitTwo). A row's parent object is hidden unless either info has a
 * positive value for that stat. A shown row prints the old value in white, and adds a green
 * "+difference" only when the new value is higher by more than 0.001. Both infos are dereferenced
 * in every branch, so neither may be null when Set is called.
 */
using UnityEngine;

public class EquipmentInfoThreeItem : MonoBehaviour
{
    #region UI
    /// <summary>
    /// For every label here, the parent GameObject is the row that gets shown or hidden; the label
    /// itself only receives text.
    /// </summary>
    [SerializeField]
    private NGUILabel m_VITLab;
    [SerializeField]
    private NGUILabel m_STRLab;
    [SerializeField]
    private NGUILabel m_AGILab;
    [SerializeField]
    private NGUILabel m_INTLab;
    [SerializeField]
    private NGUILabel m_MaxHPLabel;
    [SerializeField]
    private NGUILabel m_AtkDLab;
    [SerializeField]
    private NGUILabel m_DefDLab;
    [SerializeField]
    private NGUILabel m_DodgeLab;
    [SerializeField]
    private NGUILabel m_AtkMLab;
    [SerializeField]
    private NGUILabel m_DefMLab;
    [SerializeField]
    private NGUILabel m_CriLab;
    #endregion
    /// <summary>
    /// The new equipment. Its values are used only to decide visibility and to compute the
    /// difference, never displayed directly.
    /// </summary>
    EquipmentInfo m_EquipmentInfo;
    /// <summary>
    /// The baseline equipment. Its values are the numbers printed on each row.
    /// </summary>
    EquipmentInfo m_OldEquipmentInfo;

    void Start()
    {
        
    }

    /// <summary>
    /// Entry point. Both infos must be assigned before Init runs, because every row reads both.
    /// </summary>
    public void Set(EquipmentInfo pEquipmentInfo, EquipmentInfo oldEquipmentInfo)
    {
        m_EquipmentInfo = pEquipmentInfo;
        m_OldEquipmentInfo = oldEquipmentInfo;
        Init();
    }

    

	void Init()
    {
        InitOne();
        InitTwo();
    }

    void InitOne()
    {
        // A row stays visible if either side has the stat. A stat that drops from 10 to 0 still
        // shows "10", with no delta.
        if (m_EquipmentInfo.VIT_Self > 0 || m_OldEquipmentInfo.VIT_Self > 0)
        {
            m_VITLab.transform.parent.gameObject.SetActive(true);
            // Only increases above 0.001 get a delta, which absorbs float noise; equal or lower
            // values print just the old value. Example: old 10, new 12 gives "[ffffff]10[-]
            // [00ff00]+2.00[-]".
            if (m_EquipmentInfo.VIT_Self - m_OldEquipmentInfo.VIT_Self > 0.001)
            {
                m_VITLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_VIT"), m_OldEquipmentInfo.VIT_Self, string.Format("{0:0.00}", (m_EquipmentInfo.VIT_Self - m_OldEquipmentInfo.VIT_Self)));
            }
            else
            {
                m_VITLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_VIT"), m_OldEquipmentInfo.VIT_Self);
            }
        }
        else
        {
            m_VITLab.transform.parent.gameObject.SetActive(false);
        }

        if (m_EquipmentInfo.STR_Self > 0 || m_OldEquipmentInfo.STR_Self > 0)
        {
            m_STRLab.transform.parent.gameObject.SetActive(true);
            if (m_EquipmentInfo.STR_Self - m_OldEquipmentInfo.STR_Self > 0.001)
            {
                m_STRLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_STR"), m_OldEquipmentInfo.STR_Self, string.Format("{0:0.00}", (m_EquipmentInfo.STR_Self - m_OldEquipmentInfo.STR_Self)));
            }
            else
            {
                m_STRLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_STR"), m_OldEquipmentInfo.STR_Self);
            }
        }
        else
        {
            m_STRLab.transform.parent.gameObject.SetActive(false);
        }

        if (m_EquipmentInfo.AGI_Self > 0 || m_OldEquipmentInfo.AGI_Self > 0)
        {
            m_AGILab.transform.parent.gameObject.SetActive(true);
            if (m_EquipmentInfo.AGI_Self - m_OldEquipmentInfo.AGI_Self > 0.001)
            {
                m_AGILab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_AGI"), m_OldEquipmentInfo.AGI_Self, string.Format("{0:0.00}", (m_EquipmentInfo.AGI_Self - m_OldEquipmentInfo.AGI_Self)));
            }
            else
            {
                m_AGILab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_AGI"), m_OldEquipmentInfo.AGI_Self);
            }
        }
        else
        {
            m_AGILab.transform.parent.gameObject.SetActive(false);
        }

        if (m_EquipmentInfo.INT_Self > 0 || m_OldEquipmentInfo.INT_Self > 0)
        {
            m_INTLab.transform.parent.gameObject.SetActive(true);
            if (m_EquipmentInfo.INT_Self - m_OldEquipmentInfo.INT_Self > 0.001)
            {
                m_INTLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_INT"), m_OldEquipmentInfo.INT_Self, string.Format("{0:0.00}", (m_EquipmentInfo.INT_Self - m_OldEquipmentInfo.INT_Self)));
            }
            else
            {
                m_INTLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_INT"), m_OldEquipmentInfo.INT_Self);
            }
        }
        else
        {
            m_INTLab.transform.parent.gameObject.SetActive(false);
        }
    }


    void InitTwo()
    {
        // Secondary stats follow the same pattern as InitOne, each with its own localisation key
        // and number format.
        if (m_EquipmentInfo.HP_Sub > 0 || m_OldEquipmentInfo.HP_Sub > 0)
        {
            m_MaxHPLabel.transform.parent.gameObject.SetActive(true);
            if (m_EquipmentInfo.HP_Sub - m_OldEquipmentInfo.HP_Sub > 0.001)
            {
                // The HP difference is truncated to int before formatting, but "0.00" still
                // appends decimals. A difference of 7.9 is shown as "+7.00".
                m_MaxHPLabel.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_HP"), m_OldEquipmentInfo.HP_Sub, string.Format("{0:0.00}", (int)(m_EquipmentInfo.HP_Sub - m_OldEquipmentInfo.HP_Sub)));
            }
            else
            {
                m_MaxHPLabel.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_HP"), m_OldEquipmentInfo.HP_Sub);
            }
        }
        else
        {
            m_MaxHPLabel.transform.parent.gameObject.SetActive(false);
        }

        if (m_EquipmentInfo.AtkPhysics_Sub > 0 || m_OldEquipmentInfo.AtkPhysics_Sub > 0)
        {
            m_AtkDLab.transform.parent.gameObject.SetActive(true);
            if (m_EquipmentInfo.AtkPhysics_Sub - m_OldEquipmentInfo.AtkPhysics_Sub > 0.001)
            {
                m_AtkDLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_AtkD"), m_OldEquipmentInfo.AtkPhysics_Sub, string.Format("{0:0.00}", (m_EquipmentInfo.AtkPhysics_Sub - m_OldEquipmentInfo.AtkPhysics_Sub)));
            }
            else
            {
                m_AtkDLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_AtkD"), m_OldEquipmentInfo.AtkPhysics_Sub);
            }
        }
        else
        {
            m_AtkDLab.transform.parent.gameObject.SetActive(false);
        }

        if (m_EquipmentInfo.DefPhysics_Sub > 0 || m_OldEquipmentInfo.DefPhysics_Sub > 0)
        {
            // From this row onward the text is written before the row is activated. Either order
            // leaves the same final state.
            if (m_EquipmentInfo.DefPhysics_Sub - m_OldEquipmentInfo.DefPhysics_Sub > 0.001)
            {
                m_DefDLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_DefD"), m_OldEquipmentInfo.DefPhysics_Sub, string.Format("{0:0.00}", (m_EquipmentInfo.DefPhysics_Sub - m_OldEquipmentInfo.DefPhysics_Sub)));
            }
            else
            {
                m_DefDLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_DefD"), m_OldEquipmentInfo.DefPhysics_Sub);
            }
            m_DefDLab.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_DefDLab.transform.parent.gameObject.SetActive(false);
        }


        if (m_EquipmentInfo.Dodge_Sub > 0 || m_OldEquipmentInfo.Dodge_Sub > 0)
        {
            if (m_EquipmentInfo.Dodge_Sub - m_OldEquipmentInfo.Dodge_Sub > 0.001)
            {
                // Dodge uses the one-decimal percent format for both the old value and the
                // difference. Old 0.125 and new 0.15 show 12.5 and +2.5 percent.
                m_DodgeLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_Dodge"), string.Format("{0:P1}", m_OldEquipmentInfo.Dodge_Sub), string.Format("{0:P1}", (m_EquipmentInfo.Dodge_Sub - m_OldEquipmentInfo.Dodge_Sub)));
            }
            else
            {
                m_DodgeLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_Dodge"), string.Format("{0:P1}", m_OldEquipmentInfo.Dodge_Sub));
            }
            m_DodgeLab.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_DodgeLab.transform.parent.gameObject.SetActive(false);
        }




        // Magic attack uses the same plain "0.00" delta format as physical attack.
        if (m_EquipmentInfo.AtkMagic_Sub > 0 || m_OldEquipmentInfo.AtkMagic_Sub > 0)
        {
            if (m_EquipmentInfo.AtkMagic_Sub - m_OldEquipmentInfo.AtkMagic_Sub > 0.001)
            {
                m_AtkMLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_AtkM"), m_OldEquipmentInfo.AtkMagic_Sub, string.Format("{0:0.00}", (m_EquipmentInfo.AtkMagic_Sub - m_OldEquipmentInfo.AtkMagic_Sub)));
            }
            else
            {
                m_AtkMLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_AtkM"), m_OldEquipmentInfo.AtkMagic_Sub);
            }
            m_AtkMLab.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_AtkMLab.transform.parent.gameObject.SetActive(false);
        }
        

        if (m_EquipmentInfo.DefMagic_Sub > 0 || m_OldEquipmentInfo.DefMagic_Sub > 0)
        {
            if (m_EquipmentInfo.DefMagic_Sub - m_OldEquipmentInfo.DefMagic_Sub > 0.001)
            {
                m_DefMLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_DefM"), m_OldEquipmentInfo.DefMagic_Sub, string.Format("{0:0.00}", (m_EquipmentInfo.DefMagic_Sub - m_OldEquipmentInfo.DefMagic_Sub)));
            }
            else
            {
                m_DefMLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_DefM"), m_OldEquipmentInfo.DefMagic_Sub);
            }
            m_DefMLab.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_DefMLab.transform.parent.gameObject.SetActive(false);
        }

        if (m_EquipmentInfo.Cri_Sub > 0 || m_OldEquipmentInfo.Cri_Sub > 0)
        {
            if (m_EquipmentInfo.Cri_Sub - m_OldEquipmentInfo.Cri_Sub > 0.001)
            {
                // Critical uses the percent format like Dodge, under the localisation key UI_CriM.
                m_CriLab.text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", StringLoc.Loc("UI_CriM"), string.Format("{0:P1}", m_OldEquipmentInfo.Cri_Sub), string.Format("{0:P1}", (m_EquipmentInfo.Cri_Sub - m_OldEquipmentInfo.Cri_Sub)));
            }
            else
            {
                m_CriLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_CriM"), string.Format("{0:P1}", m_OldEquipmentInfo.Cri_Sub));
            }
            m_CriLab.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_CriLab.transform.parent.gameObject.SetActive(false);
        }
    }
}
