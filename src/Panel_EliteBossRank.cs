/*
 * Pages through a boss leaderboard ten rows at a time. Set subscribes to the leaderboard event and
 * requests page 1 for the boss, and the next and previous buttons request the neighbouring page. A
 * request only records m_RequestPage. When a reply arrives, onLeaderBoard makes that page current,
 * fills the fixed row items and updates which paging buttons show.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_EliteBossRank : MonoBehaviour
{
    /// <summary>
    /// A fixed set of rows assigned in the inspector; rows beyond the returned count are hidden.
    /// </summary>
    [SerializeField]
    private List<EliteBossRankItem> m_Items;
    [SerializeField]
    private XUIButton m_NextPageBtn;
    [SerializeField]
    private XUIButton m_PrevPageBtn;
    [SerializeField]
    private XUIButton m_Close;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;
    private long m_EliteBossID;
    private int m_CurrentPage = 1;
    /// <summary>
    /// The page asked for but not yet answered; it becomes m_CurrentPage in onLeaderBoard.
    /// </summary>
    private int m_RequestPage = 1;
    private ELeaderboardType m_ELeaderboardType = new ELeaderboardType(0);
    void Start()
    {
        m_Close.AddClickDelegate(ClickClose);
        m_NextPageBtn.AddClickDelegate(ClickNextDelegate);
        m_PrevPageBtn.AddClickDelegate(ClickPrevDelegate);
    }

    public void Set(long BossID)
    {
        MenuObject.Instance.onGetBossLeaderboard += onLeaderBoard;
        m_EliteBossID = BossID;
        // Requests ranks (page-1)*10+1 through page*10, so page 1 asks for 1 to 10 and page 3 for
        // 21 to 30.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossLeaderboard(m_ELeaderboardType, m_EliteBossID, (m_RequestPage - 1) * 10 + 1, 10 * m_RequestPage));
        PanelManagerCtrl.ShowWait();
    }

    void OnDestroy()
    {
         MenuObject.Instance.onGetBossLeaderboard -= onLeaderBoard;
    }

    void ClickNextDelegate(GameObject obj)
    {
        // Computed from the current page, not the pending one, so repeated clicks before a reply
        // request the same page.
        m_RequestPage = m_CurrentPage + 1;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossLeaderboard(m_ELeaderboardType, m_EliteBossID, (m_RequestPage - 1) * 10 + 1, 10 * m_RequestPage));
        PanelManagerCtrl.ShowWait();
    }

    void ClickClose(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    void ClickPrevDelegate(GameObject obj)
    {
        m_RequestPage = m_CurrentPage - 1;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossLeaderboard(m_ELeaderboardType, m_EliteBossID, (m_RequestPage - 1) * 10 + 1, 10 * m_RequestPage));
        PanelManagerCtrl.ShowWait();
    }

    void onLeaderBoard(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
    {
        // Whatever page was last requested becomes current as soon as any reply arrives.
        m_CurrentPage = m_RequestPage;
        PanelManagerCtrl.HideWait();
        int count = 0;
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (i >= leadboard.Count)
            {
                m_Items[i].gameObject.SetActive(false); 
            }
            else
            {
                NGUITools.SetActive(m_Items[i].gameObject, true);
                PlayerInfo info = new PlayerInfo();
                info.Nickname = leadboard[i].nickname;
                info.PVPRank = leadboard[i].rank;
                info.PVPScore = leadboard[i].score;
                m_Items[i].gameObject.SetActive(true);
                m_Items[i].Set(info);
                count ++;
            }
        }   
        // Next shows only below page 10 and only when a full page of 10 came back, which caps the
        // board at ranks 1 to 100. Prev shows from page 2 on.
        m_NextPageBtn.gameObject.SetActive(m_CurrentPage < 10 && leadboard.Count == 10);
        m_PrevPageBtn.gameObject.SetActive(m_CurrentPage > 1);
        m_Grid.Reposition();
    }
}
