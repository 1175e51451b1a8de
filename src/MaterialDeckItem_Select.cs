using UnityEngine;

/// <summary>
/// One material in the material picker (MaterialSelectPanel): the item and a mark when it is
/// picked.
/// </summary>
public class MaterialDeckItem_Select : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_Item;

    [SerializeField]
    private GameObject m_SelectObj;

    public int ItemID { get; private set; }

    public bool isSelected { get; private set; }

    public void Set(int pItemID)
    {
        ItemID = pItemID;
        m_Item.Set(pItemID, 0);
    }

    public void Select(bool pSelect)
    {
        isSelected = pSelect;
        if (m_SelectObj != null)
        {
            NGUITools.SetActive(m_SelectObj, pSelect);
        }
    }
}
