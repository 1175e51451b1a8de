/*
 * Shows a card's four stats as they were before a level-up, next to the gain in each. Set stores
 * the new and the old CardInfo, then fills the labels straight away. The base labels take the old
 * values, and each "Add" label takes new minus old, written with one decimal. When a gain is
 * negative, that label is not written and an error is logged instead.
 */
using UnityEngine;

public class CardLevelUpPropertiesItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_HP;
    [SerializeField]
    private NGUILabel m_Atk;
    [SerializeField]
    private NGUILabel m_Def;
    [SerializeField]
    private NGUILabel m_Cri;

    [SerializeField]
    private NGUILabel m_AddHP;
    [SerializeField]
    private NGUILabel m_AddAtk;
    [SerializeField]
    private NGUILabel m_AddDef;
    [SerializeField]
    private NGUILabel m_AddCri;

    CardInfo m_CardInfo;
    CardInfo m_OldCardInfo;

    // Use this for initialization
    void Start()
    {

    }

    public void Set(CardInfo pCardInfo, CardInfo oldCardInfo)
    {
        m_CardInfo = pCardInfo;
        m_OldCardInfo = oldCardInfo;
        Init();
    }

    /// <summary>
    /// Both cards must be non-null, because the gain calculation below reads them even when every
    /// label is unassigned.
    /// </summary>
    void Init()
    {
        // The labels map to stat fields as HP to VIT_Self, Atk to STR_Self, Def to AGI_Self and
        // Cri to INT_Self. A label left unassigned in the inspector is skipped.
        if (m_HP != null)
        {
            m_HP.text = m_OldCardInfo.VIT_Self.ToString();
        }
        if (m_Atk != null)
        {
            m_Atk.text = m_OldCardInfo.STR_Self.ToString();
        }
        if (m_Def != null)
        {
            m_Def.text = m_OldCardInfo.AGI_Self.ToString();
        }
        if (m_Cri != null)
        {
            m_Cri.text = m_OldCardInfo.INT_Self.ToString();
        }

        // The subtraction happens in the stat's own type, and only the result is cast to float.
        // For example, new 120 and old 100 give 20, and the label reads "+20.0".
        float tHPAddNum = (float)(m_CardInfo.VIT_Self - m_OldCardInfo.VIT_Self);
        float tAtkAddNum = (float)(m_CardInfo.STR_Self - m_OldCardInfo.STR_Self);
        float tDefAddNum = (float)(m_CardInfo.AGI_Self - m_OldCardInfo.AGI_Self);
        float tCriAddNum = (float)(m_CardInfo.INT_Self - m_OldCardInfo.INT_Self);
        // A zero gain still shows "+0.0". Only a drop takes the error branch, and then the label
        // keeps whatever text it had before.
        if (tAtkAddNum >= 0)
        {
            if (m_AddAtk != null)
            {
                m_AddAtk.text = string.Format("+{0:0.0}", tAtkAddNum);
            }
        }
        else
        {
            Debug.LogError("AddAtk<0");
        }
        if (tDefAddNum >= 0)
        {
            if (m_AddDef != null)
            {
                m_AddDef.text = string.Format("+{0:0.0}", tDefAddNum);
            }
        }
        else
        {
            Debug.LogError("DefAddNum<0");
        }
        if (tCriAddNum >= 0)
        {
            if (m_AddCri != null)
            {
                m_AddCri.text = string.Format("+{0:0.0}", tCriAddNum);
            }
        }
        else
        {
            Debug.LogError("CriAddNum<0");
        }
        if (tHPAddNum >= 0)
        {
            if (m_AddHP != null)
            {
                m_AddHP.text = string.Format("+{0:0.0}", tHPAddNum);
            }
        }
        else
        {
            Debug.LogError("HPAddNum<0");
        }
    }
}
