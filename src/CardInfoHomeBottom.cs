using UnityEngine;

/// <summary>
/// A card's fighting attributes at the bottom of the card screen. After an evolution the card in
/// the same bag slot is read again and the evolve effect is shown.
/// </summary>
public class CardInfoHomeBottom : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_HP;

    [SerializeField]
    private NGUILabel m_AtkPhysics;

    [SerializeField]
    private NGUILabel m_DefPhysics;

    [SerializeField]
    private NGUILabel m_AtkMagic;

    [SerializeField]
    private NGUILabel m_DefMagic;

    [SerializeField]
    private NGUILabel m_Cri;

    [SerializeField]
    private GameObject m_AdvancedVfx;

    private CardInfo m_CardInfo;

    public void Set(CardInfo pCardInfo)
    {
        m_CardInfo = pCardInfo;
        m_HP.text = pCardInfo.HP_.ToString();
        m_AtkPhysics.text = pCardInfo.AtkPhysics.ToString();
        m_DefPhysics.text = pCardInfo.DefPhysics.ToString();
        m_AtkMagic.text = pCardInfo.AtkMagic.ToString();
        m_DefMagic.text = pCardInfo.DefMagic.ToString();
        m_Cri.text = pCardInfo.Cri.ToString("P1");
    }

    public void OnAdvanced()
    {
        if (m_CardInfo == null)
        {
            return;
        }
        CardInfo card;
        if (PlayerInfomation.Instance.CardData.TryGetValue(m_CardInfo.bagSlot, out card))
        {
            Set(card);
        }
        NGUITools.SetActive(m_AdvancedVfx, true);
    }
}
