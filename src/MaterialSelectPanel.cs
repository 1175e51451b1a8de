using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid of materials to pick from, one entry per item held (an item ID appears once per copy), up
/// to MaxSelect picks. Listeners get the picked item IDs in pick order.
/// </summary>
public class MaterialSelectPanel : MonoBehaviour
{
    public delegate void OnSelectChange(List<int> itemList);
    public delegate void OnSelectBound(MaterialDeckItem_Select tDs, bool isSelect);
    public OnSelectChange onSelectChange;
    public OnSelectBound onSelectBound;

    [SerializeField]
    NGUIGrid m_Grid;

    [SerializeField]
    GameObject m_DeckItemPrefab;

    [SerializeField]
    int m_MaxSelectItem = 1;

    List<MaterialDeckItem_Select> m_Items = new List<MaterialDeckItem_Select>();
    List<MaterialDeckItem_Select> m_SelectItems = new List<MaterialDeckItem_Select>();

    public int MaxSelect
    {
        get { return m_MaxSelectItem; }
        set { m_MaxSelectItem = value; }
    }

    void OnDestroy()
    {
        onSelectChange = null;
        onSelectBound = null;
    }

    /// <summary>
    /// Reuses existing entries by index, adds more when needed and drops the rest; the selection
    /// starts empty.
    /// </summary>
    public void Init(List<int> itemList)
    {
        m_SelectItems.Clear();
        if (itemList == null)
        {
            itemList = new List<int>();
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i >= m_Items.Count)
            {
                GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_DeckItemPrefab);
                obj.name = string.Format("MaterialItem{0:000}", i);
                obj.GetComponent<XUIButton>().AddClickDelegate(ItemClickDelegate);
                m_Items.Add(obj.GetComponent<MaterialDeckItem_Select>());
            }
            m_Items[i].Set(itemList[i]);
            m_Items[i].Select(false);
        }
        while (m_Items.Count > itemList.Count)
        {
            MaterialDeckItem_Select item = m_Items[m_Items.Count - 1];
            m_Items.RemoveAt(m_Items.Count - 1);
            item.transform.parent = null;
            Destroy(item.gameObject);
        }
        m_Grid.Reposition();
        UpdateState();
    }

    /// <summary>
    /// A picked entry is dropped again; with a limit of 1 a new pick replaces the old one,
    /// otherwise a pick past the limit shows a popup.
    /// </summary>
    void ItemClickDelegate(GameObject obj)
    {
        MaterialDeckItem_Select item = obj.GetComponent<MaterialDeckItem_Select>();
        if (item.isSelected)
        {
            item.Select(false);
            m_SelectItems.Remove(item);
            if (onSelectBound != null)
            {
                onSelectBound(item, false);
            }
            UpdateState();
            return;
        }
        if (m_MaxSelectItem == 1 && m_SelectItems.Count > 0)
        {
            m_SelectItems[0].Select(false);
            m_SelectItems.Clear();
        }
        if (m_SelectItems.Count >= m_MaxSelectItem)
        {
            PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("eCardSelectBaxMax"), m_MaxSelectItem), null);
            return;
        }
        item.Select(true);
        m_SelectItems.Add(item);
        if (onSelectBound != null)
        {
            onSelectBound(item, true);
        }
        UpdateState();
    }

    void UpdateState()
    {
        if (onSelectChange != null)
        {
            List<int> list = new List<int>();
            foreach (MaterialDeckItem_Select item in m_SelectItems)
            {
                list.Add(item.ItemID);
            }
            onSelectChange(list);
        }
    }
}
