/*
 * Shows a server-supplied guild power ranking, fetched in increments. Each request passes the
 * number of guilds already cached, and each onRefreshClanList reply is appended before the current
 * page is redrawn. Rows are instantiated from a prefab on demand, reused, and destroyed when
 * surplus. Next page is throttled by CanRequest and always fetches; previous page redraws only
 * cached data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildPowerRank : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_PrePage;
    [SerializeField]
    private XUIButton m_NextPage;
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;

    /// <summary>
    /// Row components, in the same order as the rows on the current page.
    /// </summary>
    private List<GuildPowerRankItem> m_List = new List<GuildPowerRankItem>();
    /// <summary>
    /// Every guild received so far; replies only append to it.
    /// </summary>
    private List<GuildInfo> m_GuildInfoData = new List<GuildInfo>();
    int mStartPageIndex = 1;
    int mPageMax = 20;
    /// <summary>
    /// Whole seconds since startup of the last accepted next-page click; starts at 0.
    /// </summary>
    int RequestLeaderClickTime = 0;
    int RequestLeaderMaxIntevalTime = 5;


    void Start()
    {
        AddMenuObject();
        Init();
        // Sent after subscribing, so the reply cannot arrive before the handler is attached.
        RequestLeaderBoradData();
    }

    void OnDestroy()
    {
        RemoveMenuObject();
    }

    void AddMenuObject()
    {
        MenuObject.Instance.onRefreshClanList += On_SearchResult;
    }

    void RemoveMenuObject()
    {
        MenuObject.Instance.onRefreshClanList -= On_SearchResult;
    }

    void Init()
    {
        InitDelegate();
    }

    void On_SearchResult(List<GuildInfo> playerlist, int ServerGuildCount)
    {
        PanelManagerCtrl.HideWait();
        // Results are appended, not replaced, so the cache grows with every reply.
        for (int i = 0; i < playerlist.Count; i++)
        {
            m_GuildInfoData.Add(playerlist[i]);
        }
        InitAllItem();
    }

    void InitDelegate()
    {
        m_PrePage.AddClickDelegate(PrePageDelegate);
        m_NextPage.AddClickDelegate(NextPageDelegate);
    }

    void RequestLeaderBoradData()
    {
        // The second argument is the current cache size, so each call depends on how many guilds
        // have already arrived.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildRefreshRequest(2, m_GuildInfoData.Count));

        PanelManagerCtrl.ShowWait();
    }

    bool CanRequest()
    {
        // Rejects a click within RequestLeaderMaxIntevalTime seconds of the last accepted one.
        // Stored times are truncated: accepted at 12.9 s stores 12, so a click at 17.5 s (5.5 > 5)
        // passes.
        if (Time.realtimeSinceStartup - RequestLeaderClickTime <= RequestLeaderMaxIntevalTime)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("oftenRequestLeader"), null);
            return false;
        }

        RequestLeaderClickTime = (int)Time.realtimeSinceStartup;
        return true;
    }

    void InitAllItem()
    {
        // Steps back a page if the current page's first index is beyond the cached data, then
        // clamps to 1. For example, with 20 guilds and page 2, 20 > 20 is false, so it drops to
        // page 1.
        mStartPageIndex = m_GuildInfoData.Count > (mStartPageIndex - 1) * mPageMax ? mStartPageIndex : mStartPageIndex - 1;
        mStartPageIndex = mStartPageIndex >= 1 ? mStartPageIndex : 1;

        Vector3 vt = new Vector3(0, -65, -1);
        // Springs the scroll panel to a fixed position before the rows are refilled.
        SpringPanel.Begin(m_DragPanel.gameObject, vt, 50);

        int i = 0;
        for (int m = 0, max = mPageMax; m < max; ++m)
        {
            if ((mStartPageIndex - 1) * mPageMax + m < m_GuildInfoData.Count)
            {
                GuildPowerRankItem tItem = null;

                if (m < m_List.Count)
                {
                    tItem = m_List[m];
                }
                else
                {
                    GameObject tObj = GameObject.Instantiate(m_ItemPrefab) as GameObject;
                    tItem = tObj.GetComponent<GuildPowerRankItem>();

                    tObj.transform.parent = m_Grid.transform;
                    tObj.transform.localScale = Vector3.one;
                    tObj.transform.localPosition = Vector3.zero;
                    tObj.name = string.Format("Item{0:000}", m);
                    tObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_DragPanel;

                    m_List.Add(tItem);
                }

                // Rank shown is the absolute index + 1, so page 2 starts at 21.
                tItem.Set((mStartPageIndex - 1) * mPageMax + m + 1, m_GuildInfoData[(mStartPageIndex - 1) * mPageMax + m]);

                // Rows are filled from index 0 without gaps, so i equals m here.
                UnityEngine.GameObject.Destroy(m_List[i].GetComponent<NGUIPanel>());

                i++;
            }
        }

        // Rows past those drawn are destroyed, so a later fuller page instantiates them again.
        while (i < m_List.Count)
        {
            UnityEngine.Object.Destroy(m_List[i].gameObject);
            m_List.RemoveAt(i);
        }

        m_Grid.Reposition();
        m_DragPanel.ResetPosition();
    }

    void PrePageDelegate(GameObject gObj)
    {
        mStartPageIndex--;
        mStartPageIndex = mStartPageIndex >= 1 ? mStartPageIndex : 1;
        InitAllItem();
    }

    void NextPageDelegate(GameObject gObj)
    {
        // When throttled, the page does not change and nothing is sent.
        if (!CanRequest()) return;

        mStartPageIndex++;
        RequestLeaderBoradData();
    }

    int SortPower(GuildInfo a, GuildInfo b)
    {
        if (a.GuildPower > b.GuildPower)
            return -1;
        else if (a.GuildPower == b.GuildPower)
            return a.GuildName.CompareTo(b.GuildName);
        else if (a.GuildPower < b.GuildPower)
            return 1;

        return 0;
    }
}
