/*
 * Keeps a reference to the card passed to Set, then runs Init. Init checks whether each of the
 * five stat labels is assigned but writes no text to any of them.
 */
using UnityEngine;

public class CardPropertiesItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Power;
    [SerializeField]
    private NGUILabel m_HP;
    [SerializeField]
    private NGUILabel m_Atk;
    [SerializeField]
    private NGUILabel m_Def;
    [SerializeField]
    private NGUILabel m_Cri;

    CardInfo m_CardInfo;

    // Use this for initialization
    void Start()
    {

    }

    public void Set(CardInfo pCardInfo)
    {
        m_CardInfo = pCardInfo;
        Init();
    }

    void Init()
    {
        if (m_HP != null)
        {
        }
        if (m_Atk != null)
        {
        }
        if (m_Def != null)
        {
        }
        if (m_Cri != null)
        {
        }
        if (m_Power != null)
        {
        }
    }
}
