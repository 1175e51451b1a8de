using UnityEngine;

/// <summary>
/// Icon of one item of the item table (a card, an equipment, a material, a currency ...) with an
/// optional count. A count of 0 shows no number, so Set(id, 0) shows just the item.
/// </summary>
public class BagShowItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_NumLabel;

    private int m_ItemID;
    private int m_ItemNum;
    private bool m_IsEmpty = true;

    public int ItemID
    {
        get { return m_ItemID; }
    }

    public int ItemNum
    {
        get { return m_ItemNum; }
    }

    public bool IsEmpty
    {
        get { return m_IsEmpty; }
    }

    /// <summary>
    /// The table name, or an empty string for an ID the item table lacks.
    /// </summary>
    public string ItemName
    {
        get
        {
            if (DataManager.Instance.ItemData.ContainsKey(m_ItemID))
            {
                return DataManager.Instance.ItemData[m_ItemID].Name;
            }
            return string.Empty;
        }
    }

    public void Set(int id, int num)
    {
        m_ItemID = id;
        m_ItemNum = num;
        m_IsEmpty = false;
        NGUITools.SetActive(m_Icon.gameObject, true);
        if (DataManager.Instance.ItemData.ContainsKey(id))
        {
            ResourceManager.LoadTexture(m_Icon, DataManager.Instance.ItemData[id].BundleName, true);
        }
        else
        {
            LogManager.Log_Error("BagShowItem: item ID not in the item table: " + id);
        }
        m_NumLabel.text = num > 0 ? string.Format("x{0}", num) : string.Empty;
    }

    /// <summary>
    /// Clears the slot: no icon, no number, IsEmpty true. ItemID and ItemNum keep what the slot
    /// showed (Panel_DevilBlood reads them after emptying its slots).
    /// </summary>
    public void MakeEmpty()
    {
        m_IsEmpty = true;
        NGUITools.SetActive(m_Icon.gameObject, false);
        m_NumLabel.text = string.Empty;
    }
}
