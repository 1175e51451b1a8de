/*
 * Sends a guild name search when the button is clicked with non-empty input. The onSearchClanList
 * results are listed in a scrollable grid, reusing row objects and destroying those beyond the
 * result count.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildSearch : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_SearchBtn;
    [SerializeField]
    private NGUIInput m_SearchField;
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;

    /// <summary>
    /// Row components, matching the current results in order.
    /// </summary>
    private List<GuildItem> m_Items = new List<GuildItem>();

    void Start()
    {
        m_SearchBtn.AddClickDelegate(SearchDelegate);
        MenuObject.Instance.onSearchClanList += On_SearchResult;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onSearchClanList -= On_SearchResult;
    }

    void SearchDelegate(GameObject obj)
    {
        OnSearch();
    }

    void OnSearch()
    {
        // Empty input sends nothing and shows no wait overlay.
        if (m_SearchField.text != string.Empty)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildSearchRequest(m_SearchField.text));

            PanelManagerCtrl.ShowWait();
        }
    }

    /// <summary>
    /// An empty list destroys every row.
    /// </summary>
    public void Init(List<GuildInfo> clanList)
    {
        int i = 0;
        foreach (GuildInfo item in clanList)
        {
            GuildItem tItem = null;
            if (i < m_Items.Count)
            {
                tItem = m_Items[i];
            }
            else
            {
                GameObject tObj = GameObject.Instantiate(m_ItemPrefab) as GameObject;
                tItem = tObj.GetComponent<GuildItem>();

                tObj.transform.parent = m_Grid.transform;
                tObj.transform.localScale = Vector3.one;
                tObj.transform.localPosition = Vector3.zero;
                tObj.name = string.Format("Item{0:000}", i);
                tObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;

                m_Items.Add(tItem);
            }

            tItem.Set(item);
            // Strips any NGUIPanel from the row; i is the row just set.
            GameObject.Destroy(m_Items[i].GetComponent<NGUIPanel>());
            i++;
        }
        while (i < m_Items.Count)
        {
            UnityEngine.Object.Destroy(m_Items[i].gameObject);
            m_Items.RemoveAt(i);
        }

        m_Grid.Reposition();
        // Repositions the grid and returns the scroll view to its start for the new results.
        m_Panel.ResetPosition();
    }

    void On_SearchResult(List<GuildInfo> playerlist)
    {
        PanelManagerCtrl.HideWait();
        Init(playerlist);
    }
}
