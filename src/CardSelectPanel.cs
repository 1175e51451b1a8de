/*
 * Shows a scrollable grid of selectable cards and tracks which cards are selected, up to a maximum
 * count. Init clears the selection, informs listeners, and starts a coroutine that builds the grid
 * across several frames. The coroutine reuses existing item objects, creates more from the prefab
 * when needed, destroys any surplus, and finally raises onInitEnd. Clicks on items first pass
 * through a pre-responder, where onPreSelectBound can veto them. Accepted clicks toggle selection,
 * calling onSelectBound for the item and onSelectChange with the whole selected card list.
 * Filtering, adding single cards and refreshing card data all work on the same m_Items list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CardSelectPanel : MonoBehaviour
{
    public delegate void OnSelectChange(List<CardInfo> itemList);
    public delegate void OnSelectBound(DeckItem_Select tDs, bool isSelect);
    /// <summary>
    /// If this returns true, the click is cancelled: the pre-responder marks the button's
    /// PreClickValid as false.
    /// </summary>
    public delegate bool OnPreSelectBound(DeckItem_Select tDs, bool isSelect);
    public OnSelectChange onSelectChange = null;
    public OnSelectBound onSelectBound = null;
    public OnPreSelectBound onPreSelectBound = null;
    [SerializeField]
    BoxCollider m_Box;
    [SerializeField]
    NGUIDraggablePanel m_Panel;
    [SerializeField]
    NGUIGrid m_Grid;

    /// <summary>
    /// A value of 1 makes a new pick replace the old one. Above 1, further picks are refused with a
    /// popup once the limit is reached.
    /// </summary>
    [SerializeField]
    int m_MaxSelectItem = 1;

    /// <summary>
    /// Holds the grid's items in card-list order. It is serialized, so items already present in the
    /// prefab are reused before any new ones are instantiated.
    /// </summary>
    [SerializeField]
    List<DeckItem_Select> m_Items;
    /// <summary>
    /// Holds the selected items in the order they were picked. SelectItems returns this same list,
    /// so callers see later changes to it.
    /// </summary>
    List<DeckItem_Select> m_SelectItems = new List<DeckItem_Select>();
    [SerializeField]
    GameObject m_DeckItemPrefab;


    public List<DeckItem_Select> SelectItems
    {
        get { return m_SelectItems; }
    }

    public int MaxSelect
    {
        get
        {
            return m_MaxSelectItem;
        }

        set
        {
            m_MaxSelectItem = value;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {
        onSelectChange = null;
        onSelectBound = null;
    }

    public void SetPrefab(GameObject obj)
    {
        m_DeckItemPrefab = obj;
    }

    public delegate void OnInitEnd();
    public event OnInitEnd onInitEnd;

    /// <summary>
    /// StopCoroutine by name works here because the coroutine is started through the string
    /// overload. Calling Init again cancels a half-finished build before starting over.
    /// </summary>
    public void Init(List<CardInfo> cardList)
    {
        StopCoroutine("initCards");
        m_SelectItems.Clear();
        UpdateState();
        StartCoroutine("initCards", cardList);
    }

    IEnumerator initCards(List<CardInfo> cardList)
    {
        // idx is the current position in both cardList and m_Items. cnt counts how many items have
        // been handled since the last pause.
        int idx = 0;
        int cnt = 0;
        foreach (var info in cardList)
        {
            if (idx < m_Items.Count)
            {
                m_Items[idx].Set(info);
            }
            else
            {
                GameObject newitem = Instantiate(m_DeckItemPrefab) as GameObject;
                DeckItem_Select ditem = newitem.GetComponent<DeckItem_Select>();
                newitem.transform.parent = m_Grid.transform;
                newitem.transform.localScale = new Vector3(1f, 1f, 1f);
                newitem.transform.localPosition = new Vector3(0f, 0f, 0f);
                // The name encodes 100 minus rarity, 100 minus evolve and 100 minus level, so
                // higher values give lexically smaller names. For example, rarity 5, evolve 2,
                // level 30 at index 7 gives "R95_E98_L70_I07".
                newitem.name = string.Format("R{0:00}_E{1:00}_L{2:00}_I{3:00}", 100 - info.Data.Rarity, 100 - info.Data.evolve, 100 - info.Level, idx);
                newitem.GetComponent<XUIButton>().AddClickDelegate(ItemClickDelegate);
                newitem.GetComponent<XUIButton>().AddPreResponder(ItemClickPreResponderDelegate);
                newitem.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
                newitem.GetComponent<NGUICheckbox>().radioButtonRoot = m_Grid.transform;

                ditem.Set(info);

                m_Items.Add(ditem);
            }

            // Every item, whether reused or newly created, is reset to unselected, and the
            // NGUIPanel on its card is removed.
            m_Items[idx].Select(false);
            Destroy(m_Items[idx].Card.GetComponent<NGUIPanel>());
            idx++;
            // After every third item (cnt goes 1, 2, 3 and then resets), the grid is repositioned
            // and the coroutine waits two frames.
            if (++cnt > 2)
            {
                cnt = 0;
                m_Grid.Reposition();
                yield return null;
                yield return null;
            }
        }

        // Items left over from a longer previous list are destroyed here. RemoveAt shifts the rest
        // down, so idx stays fixed while the list shrinks.
        while (idx < m_Items.Count)
        {
            Destroy(m_Items[idx].gameObject);
            m_Items.RemoveAt(idx);
        }

        m_Grid.Reposition();

        // onInitEnd fires only when the coroutine runs to the end, not when a new Init call
        // cancels it first.
        if (onInitEnd != null)
        {
            onInitEnd();
        }

        yield break;
    }

    /// <summary>
    /// The isSelected value passed here is the state before the click is handled.
    /// </summary>
    void ItemClickPreResponderDelegate(GameObject obj)
    {
        DeckItem_Select item = obj.GetComponent<DeckItem_Select>();
        if (onPreSelectBound != null && onPreSelectBound(item, item.isSelected))
        {
            XUIButton btn = obj.GetComponent<XUIButton>();
            btn.PreClickValid = false;
        }
    }
    /// <summary>
    /// Deselecting is always allowed, but selecting requires CanSelect to return true.
    /// </summary>
    void ItemClickDelegate(GameObject obj)
    {
        DeckItem_Select item = obj.GetComponent<DeckItem_Select>();
        if (item.isSelected)
        {
            item.Select(false);
            if (onSelectBound != null)
            {
                onSelectBound(item, false);
            }
            m_SelectItems.Remove(item);
            UpdateState();
            return;
        }
        if (item.CanSelect())
        {
            // With a maximum of 1, the previous pick is deselected and replaced. onSelectBound is
            // not called for the item being replaced.
            if (m_MaxSelectItem == 1)
            {
                if(m_SelectItems.Count>0)
                {
                     m_SelectItems[0].Select(false);
                     m_SelectItems.Clear();
                }

                item.Select(true);

                if (onSelectBound != null)
                {
                    onSelectBound(item, true);
                }
                m_SelectItems.Add(item);
                UpdateState();
            }
            else
            {
                // With a higher maximum, a new pick is added only while there is room. Otherwise a
                // popup shows the limit.
                if (m_SelectItems.Count < m_MaxSelectItem)
                {
                    item.Select(true);
                    if (onSelectBound != null)
                    {
                        onSelectBound(item, true);
                    }

                    m_SelectItems.Add(item);
                    UpdateState();
                }
                else
                {

                    string tStr = string.Format(StringLoc.Loc("eCardSelectBaxMax"), m_MaxSelectItem);
                    PanelManagerCtrl.ShowPopup(tStr, null);
                }
            }
        }
    }

    /// <summary>
    /// A fresh CardInfo list is built from the selected items on each call. Nothing is built when
    /// no listener is set.
    /// </summary>
    void UpdateState()
    {
        if (onSelectChange != null)
        {
            List<CardInfo> list = new List<CardInfo>();
            foreach (DeckItem_Select item in m_SelectItems)
            {
                list.Add(item.Card.Info);
            }
            onSelectChange(list);
        }
    }

    public List<DeckItem_Select> GetAllItem()
    {
        return m_Items;
    }

    /// <summary>
    /// Deselects only the first selected item whose info IsEqual the given card. Listeners are
    /// notified even when nothing matched.
    /// </summary>
    public void HideSelect(CardInfo pCardInfo)
    {
        for (int i = 0, imax = m_SelectItems.Count; i < imax; ++i)
        {
            CardInfo info = m_SelectItems[i].Card.Info;
            if (info.IsEqual(pCardInfo))
            {
                m_SelectItems[i].Select(false);
                m_SelectItems.RemoveAt(i);
                break;
            }
        }
        UpdateState();
    }

    /// <summary>
    /// A class of 0 matches every class. A matching item is shown only if it has ElementType 0 and
    /// IsPhysics is set, or ElementType 1 and IsMagic is set. For example, class 0 with IsPhysics
    /// true and IsMagic false shows only ElementType 0 cards. Items with no Card are left
    /// untouched.
    /// </summary>
    public void OnRefreshData(int _ClassState, bool IsPhysics, bool IsMagic)
    {
        for (int i = 0, imax = m_Items.Count; i < imax; ++i)
        {
            DeckItem_Select item = m_Items[i];
            if (item != null && item.Card != null)
            {
                if (_ClassState == 0 || item.Card.Info.ClassState == _ClassState)
                {
                    if (IsPhysics && item.Card.Info.ElementType == 0)
                    {
                        item.gameObject.SetActive(true);
                    }
                    else if (IsMagic && item.Card.Info.ElementType == 1)
                    {
                        item.gameObject.SetActive(true);
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
                else
                {

                    item.gameObject.SetActive(false);
                }
            }
        }
        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }

    /// <summary>
    /// 添加一个卡片
    /// </summary>
    /// <param name="_Info"></param>
    public void AddCardItem(CardInfo _Info)
    {
        // Builds one item the way initCards does, indexed by the current item count. The grid is
        // repositioned immediately rather than in batches.
        GameObject newitem = Instantiate(m_DeckItemPrefab) as GameObject;
        DeckItem_Select ditem = newitem.GetComponent<DeckItem_Select>();
        newitem.transform.parent = m_Grid.transform;
        newitem.transform.localScale = new Vector3(1f, 1f, 1f);
        newitem.transform.localPosition = new Vector3(0f, 0f, 0f);
        newitem.name = string.Format("R{0:00}_E{1:00}_L{2:00}_I{3:00}", 100 - _Info.Data.Rarity, 100 - _Info.Data.evolve, 100 - _Info.Level, m_Items.Count);
        newitem.GetComponent<XUIButton>().AddClickDelegate(ItemClickDelegate);
        newitem.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
        newitem.GetComponent<NGUICheckbox>().radioButtonRoot = m_Grid.transform;
        ditem.Set(_Info);
        m_Items.Add(ditem);
        ditem.Select(false);
        Destroy(ditem.Card.GetComponent<NGUIPanel>());

        m_Grid.Reposition();
    }
    /// <summary>
    /// 添加列表中的卡片，作为选中卡片
    /// </summary>
    /// <param name="_List"></param>
    public void AddSelectItem(List<CardInfo> _List)
    {
        // Matches items to the given cards by both bagSlot and BagID, keeping the order of
        // m_Items. Only the list is rebuilt; each item's selected look and onSelectChange are left
        // as they were.
        m_SelectItems.Clear();
        for (int i = 0; i < m_Items.Count; i++)
        {
            DeckItem_Select item = m_Items[i];
            for (int j = 0; j < _List.Count; j++)
            {
                if ((item.Card.Info.bagSlot == _List[j].bagSlot) && (item.Card.Info.BagID == _List[j].BagID))
                {
                    m_SelectItems.Add(item);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when the player's CardData has no card at this slot. Otherwise it updates only
    /// the first item whose card has that bagSlot.
    /// </summary>
    public void UpdateCardInfo(int slot)
    {
        if (PlayerInfomation.Instance.CardData.ContainsKey(slot))
        {
            CardInfo cardInfo = PlayerInfomation.Instance.CardData[slot];
            for (int i = 0; i < m_Items.Count; i++)
            {
                DeckItem_Select item = m_Items[i];
                if (item.Card != null && item.Card.Info.bagSlot == slot)
                {
                    item.UpdateInfo(cardInfo);
                    break;
                }
            }
        }
    }
}
