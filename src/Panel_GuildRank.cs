/*
 * Shows damage rankings for one guild PVE map. Set stores the map id, sends the request and shows
 * the wait overlay; the reply event then rebuilds the rows sorted by damage. The subscription
 * follows enable and disable, so replies arriving while the panel is inactive are not handled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildRank : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Close;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;
    [SerializeField]
    private GameObject m_ItemPrefab;

    int m_SelectID;
    List<GuildRankItem> m_Items = new List<GuildRankItem>();

    void Start()
    {
        m_Close.AddClickDelegate(CloseDelegate);
    }

    void OnEnable()
    {
        MenuObject.Instance.onClanPveLeaderBoardRequestOk += On_RequestOK;
    }

    void OnDisable()
    {
        MenuObject.Instance.onClanPveLeaderBoardRequestOk -= On_RequestOK;
    }

    /// <summary>
    /// Must be called with the map id before any reply can be shown.
    /// </summary>
    public void Set(int tSelectId)
    {
        m_SelectID = tSelectId;

        LogManager.Log_Error("m_SelectID" + m_SelectID);

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildPveRankings_request(m_SelectID));

        PanelManagerCtrl.ShowWait();
    }

    /// <summary>
    /// PveMapId is not compared with m_SelectID, so any reply received while enabled is displayed.
    /// </summary>
    void On_RequestOK(int PveMapId, vectorGuildPveRankings Rankings)
    {
        // Copied into a List so it can be sorted with SortDamage.
        List<GuildPveRankings> m_Temp = new List<GuildPveRankings>();
        foreach (GuildPveRankings rank in Rankings)
        {
            m_Temp.Add(rank);
        }

        // Descending damage, with ties broken by name.
        m_Temp.Sort(SortDamage);

        int i = 0;
        foreach (GuildPveRankings rank in m_Temp)
        {
            GuildRankItem tItem = null;
            if (i < m_Items.Count)
            {
                tItem = m_Items[i];
            }
            else
            {
                GameObject tObj = GameObject.Instantiate(m_ItemPrefab) as GameObject;
                tItem = tObj.GetComponent<GuildRankItem>();

                tObj.transform.parent = m_Grid.transform;
                tObj.transform.localScale = Vector3.one;
                tObj.transform.localPosition = Vector3.zero;
                tObj.name = string.Format("Item{0:000}", i);
                tObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_DragPanel;

                m_Items.Add(tItem);
            }

            // Rank is the position after sorting, starting at 1.
            tItem.Set(rank, i + 1);
            i++;

        }

        // Destroys rows left over from a longer earlier ranking.
        while (i < m_Items.Count)
        {
            UnityEngine.Object.Destroy(m_Items[i].gameObject);
            m_Items.RemoveAt(i);
        }

        m_Grid.Reposition();
    }

    void CloseDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    int SortDamage(GuildPveRankings a, GuildPveRankings b)
    {
        if (a.Damage > b.Damage)
            return -1;
        else if (a.Damage == b.Damage)
            return a.Name.CompareTo(b.Name);
        else if (a.Damage < b.Damage)
            return 1;

        return 0;
    }
}
