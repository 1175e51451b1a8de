using UnityEngine;

/// <summary>
/// One piece of the selectable equipment list (EquipmentSelectPanel): the equipment, a selected
/// mark and a mark for a piece worn by a card. Equipment parts can be filtered out with
/// UpdateItemType.
/// </summary>
public class DeckEquipmentItem_Select : MonoBehaviour
{
    [SerializeField]
    private EquipmentHolder m_Holder;
    [SerializeField]
    private GameObject m_SelectObj;
    [SerializeField]
    private GameObject m_EquipedObj;

    private bool m_IsSelected;

    public EquipmentItem Equipment
    {
        get { return m_Holder.Equipment; }
    }

    public bool isSelected
    {
        get { return m_IsSelected; }
    }

    public void Set(EquipmentInfo info)
    {
        m_Holder.Set(info);
        NGUITools.SetActive(m_EquipedObj, info.OwnerCard != null);
    }

    public void Select(bool value)
    {
        m_IsSelected = value;
        NGUITools.SetActive(m_SelectObj, value);
    }

    /// <summary>
    /// Every piece can be chosen except one whose data is not in the equipment table.
    /// </summary>
    public bool CanSelect()
    {
        return Equipment != null && DataManager.Instance.EquipmentData.ContainsKey(Equipment.Info.DataID);
    }

    /// <summary>
    /// Shows the piece only when it is of that equipment type; a null type shows every piece.
    /// </summary>
    public void UpdateItemType(EEquipmentType type)
    {
        bool show = type == null || (Equipment != null && Equipment.Info.Data.EquipType == type.Get());
        NGUITools.SetActive(gameObject, show);
    }
}
