/*
 * Shows the guild market as a grid of item views, filled whenever the clan-market event delivers a
 * list; a new-price event updates the price of a single item. Item views are pooled in m_Items and
 * reused in order, so a refresh creates or destroys only the difference in count. Event handlers
 * are hooked in OnEnable and unhooked in OnDisable, so a hidden panel ignores updates. The back
 * handler stays registered from Start until OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildMarket : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private XUIButton m_BackBtn;

    /// <summary>
    /// View components in grid order; the view at index n shows the n-th item of the last received
    /// list.
    /// </summary>
    private List<GuildMarketItem> m_Items = new List<GuildMarketItem>();

    private int m_CurrentPage;

    void Start()
    {
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        InputManager.Instance.Register(IBackDelegate);
    }

    void OnEnable()
    {
        MenuObject.Instance.onRequestClanMarket += onGetItems;
        MenuObject.Instance.onGuildAuctionItemNewPrice += On_GuildAuctionItemNewPrice;
    }

    void OnDisable()
    {
        MenuObject.Instance.onRequestClanMarket -= onGetItems;
        MenuObject.Instance.onGuildAuctionItemNewPrice -= On_GuildAuctionItemNewPrice;
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);
    }

    private void onGetItems(vectorGuildAuctionItems itemlist)
    {    
        PanelManagerCtrl.HideWait();
        int index = 0;
        foreach (GuildAuctionItem item in itemlist)
        {
            GuildMarketItem i = null;
            // Existing views are reused by position: with 2 views and 4 items, views 0 and 1 are
            // refilled, and Item002 and Item003 are created.
            if (index < m_Items.Count)
            {
                i = m_Items[index];
            }
            else
            {
                GameObject go = Object.Instantiate(m_ItemPrefab) as GameObject;
                i = go.GetComponent<GuildMarketItem>();
                go.transform.parent = m_Grid.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                go.name = string.Format("Item{0:000}", index);
                go.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
                m_Items.Add(i);
            }
            i.Set(item);
            Object.Destroy(m_Items[index].GetComponent<NGUIPanel>());
            index++;
        }

        // Surplus views are trimmed; RemoveAt at the same index shifts the next view down, so with
        // 5 views and 3 items, views 3 and 4 are both removed.
        while (index < m_Items.Count)
        {
            Object.Destroy(m_Items[index].gameObject);
            m_Items.RemoveAt(index);
        }

        m_Grid.Reposition();
    }

    private void On_GuildAuctionItemNewPrice(long ItemId,int NewPrice)
    {
        // Only the first view whose item id matches is updated; if none matches, nothing changes.
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (m_Items[i].Info.ItemId == ItemId)
            {
                GuildAuctionItem info = m_Items[i].Info;
                info.Price = NewPrice;
                m_Items[i].Set(info);
                break;
            }
        }
    }

    private void BackBtnDelegate(GameObject Obj)
    {
        IBackDelegate();
    }

    private void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
    }
    
    private void On_ClanQuit()
    {
        PanelManagerCtrl.HideWait();
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }
}
