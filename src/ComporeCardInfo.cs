using UnityEngine;

/// <summary>
/// A card beside what it evolves into (CardData.EvolveID) at the same level: both names and the
/// attribute gains. A card that does not evolve is compared with itself.
/// </summary>
public class ComporeCardInfo : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Name;

    [SerializeField]
    private NGUILabel m_EvolveName;

    [SerializeField]
    private CardLevelUpPropertiesItem m_Properties;

    public void Set(CardInfo pCardInfo)
    {
        CardInfo evolved = pCardInfo;
        int evolveID = pCardInfo.Data.EvolveID;
        if (evolveID != 0 && DataManager.Instance.CardData.ContainsKey(evolveID))
        {
            evolved = new CardInfo(evolveID, pCardInfo.Level);
        }
        m_Name.text = string.Format(CardTool.GetCardNameColor(pCardInfo), pCardInfo.CardName);
        m_EvolveName.text = string.Format(CardTool.GetCardNameColor(evolved), evolved.CardName);
        m_Properties.Set(evolved, pCardInfo);
    }
}
