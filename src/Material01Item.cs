using UnityEngine;

/// <summary>
/// A material slot for evolving a card or an equipment: the item needed, how many, and the bag
/// slot the request takes it from. Tapping the item opens its tooltip (ItemTipsBtn).
/// </summary>
public class Material01Item : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_Item;

    [SerializeField]
    private NGUILabel m_NumLabel;

    public int m_NeedID = 0;

    /// <summary>
    /// -1 while the player holds none of the item.
    /// </summary>
    public int m_Slot = -1;

    private int m_NeedCount = 0;

    public void Set(int iNeedID, int iNeedCount)
    {
        m_NeedID = iNeedID;
        m_NeedCount = iNeedCount;
        m_Item.Set(m_NeedID, 0);
        InitNum();
    }

    public void MakeEmpty()
    {
        m_NeedID = 0;
        m_NeedCount = 0;
        m_Slot = -1;
        m_Item.MakeEmpty();
        if (m_NumLabel != null)
        {
            m_NumLabel.text = string.Empty;
        }
    }

    public bool IsEmpty()
    {
        return m_NeedID == 0;
    }

    /// <summary>
    /// Types 12 and 13 are counted in the equipment bag, 1 and 16 in the card bag, the rest in the
    /// bank bag, as the other material tiles do.
    /// </summary>
    void InitNum()
    {
        int held = 0;
        if (DataManager.Instance.ItemData.ContainsKey(m_NeedID))
        {
            int type = DataManager.Instance.ItemData[m_NeedID].ItemType;
            if (type == 13 || type == 12)
            {
                EquipmentInfo equip = PlayerInfoDataTool.GetEquipmentBag(m_NeedID);
                m_Slot = equip != null ? equip.bagSlot : -1;
                held = equip != null ? equip.FragmentCount : 0;
            }
            else if (type == 16 || type == 1)
            {
                CardInfo card = PlayerInfoDataTool.GetCardBag(m_NeedID);
                m_Slot = card != null ? card.bagSlot : -1;
                held = card != null ? card.FragmentCount : 0;
            }
            else
            {
                m_Slot = PlayerInfomation.Instance.BankBagData.Get(m_NeedID);
                held = Mathf.Max(PlayerInfomation.Instance.BankBagData.GetNum(m_NeedID), 0);
            }
        }
        if (m_NumLabel != null)
        {
            string color = held >= m_NeedCount ? "[00ff00]" : "[ff0000]";
            m_NumLabel.text = string.Format("{0}{1}[-]/{2}", color, held, m_NeedCount);
        }
    }
}
