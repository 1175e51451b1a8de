using UnityEngine;

/// <summary>
/// A slot that shows one piece of equipment through its EquipmentItem; Equipment is null while the
/// slot is empty.
/// </summary>
public class EquipmentHolder : MonoBehaviour
{
    [SerializeField]
    private EquipmentItem m_Item;
    [SerializeField]
    private GameObject m_EmptyObj;

    private bool m_IsEmpty = true;

    public EquipmentItem Equipment
    {
        get { return m_IsEmpty ? null : m_Item; }
    }

    public void Set(EquipmentInfo info)
    {
        m_IsEmpty = false;
        NGUITools.SetActive(m_Item.gameObject, true);
        NGUITools.SetActive(m_EmptyObj, false);
        m_Item.Set(info);
    }

    public void MakeEmpty()
    {
        m_IsEmpty = true;
        NGUITools.SetActive(m_Item.gameObject, false);
        NGUITools.SetActive(m_EmptyObj, true);
    }
}
