/*
 * Shows a boss damage leaderboard in two views, switched by two buttons: the top twenty, or twenty
 * ranks around the player. Set must supply the boss before Start, which requests the top view for
 * m_BossInfo.dbID and blanks every row with an empty reply. On_RequestOK fills rows from each
 * reply and keeps the player's latest rank for the around-player view. After a switch both buttons
 * lock, and EnabelBtn later frees the one for the view not shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_BossRank : MonoBehaviour
{
    [SerializeField]
    XUIButton m_TopBtn;
    [SerializeField]
    XUIButton m_MyRankBtn;
    [SerializeField]
    XUIButton m_BackBtn;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    NGUIDraggablePanel m_DragPanel;
    [SerializeField]
    List<PVPRankItem> m_Items;
    [SerializeField]
    GameObject m_BG;

    SBossInfo m_BossInfo;

    /// <summary>
    /// Player's rank from the last reply that carried a positive rank; 0 means none yet.
    /// </summary>
    int m_MyBossRank = 0;

    /// <summary>
    /// Current view; EnabelBtn reads it to decide which button to re-enable.
    /// </summary>
    ELeaderboardType m_ELeaderboardType = new ELeaderboardType(ELeaderboardType.ELeaderboardType_Top);

    void Start()
    {
        MenuObject.Instance.onCloseDlg += OnClose;
        MenuObject.Instance.onGetBossLeaderboard += On_RequestOK;

        Init();
        // A fake empty reply hides all rows until the real one arrives.
        On_RequestOK(m_ELeaderboardType, new vectorPvPLeaderBoardInfos(), 0, 0);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onCloseDlg -= OnClose;
        MenuObject.Instance.onGetBossLeaderboard -= On_RequestOK;
    }

    void Init()
    {
        m_TopBtn.AddClickDelegate(TopBtnDelegate);
        m_MyRankBtn.AddClickDelegate(MyRankDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);

        GetRankData();
    }

    /// <summary>
    /// Keeps both buttons disabled for one frame plus four seconds, then re-enables only the button
    /// for the other view.
    /// </summary>
    IEnumerator EnabelBtn()
    {
        m_MyRankBtn.isEnabled = false;
        m_TopBtn.isEnabled = false;
        yield return null;
        yield return new WaitForSeconds(4.0f);
        if (m_ELeaderboardType.Get() == ELeaderboardType.ELeaderboardType_Top)
        {
            m_MyRankBtn.isEnabled = true;
        }
        else
        {
            m_TopBtn.isEnabled = true;
        }
    }

    void GetRankData()
    {
        // Request TopList
        int begin = 1;
        // The top view covers ranks 1 to 20 inclusive.
        int end = begin + 19;
        
        m_MyRankBtn.isEnabled = true;
        m_TopBtn.isEnabled = false;

        m_ELeaderboardType.Set(ELeaderboardType.ELeaderboardType_Top);

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossLeaderboard(m_ELeaderboardType, m_BossInfo.dbID, begin, end));
        PanelManagerCtrl.ShowWait();
    }

    void On_RequestOK(ELeaderboardType leaderboardType,
        vectorPvPLeaderBoardInfos leadboard,
        int rank,
        int bossAttackHP)
    {
        PanelManagerCtrl.HideWait();
        // A reply with rank 0 leaves the stored rank unchanged.
        if (rank > 0)
        {
            m_MyBossRank = rank;
        }
        int i, count = m_Items.Count;
        // Rows beyond the reply's entries are hidden; repositioning the grid and resetting the
        // scroll then lay out only the visible rows.
        for (i = 0; i < count; i++)
        {
            if (i < leadboard.Count)
            {
                NGUITools.SetActive(m_Items[i].gameObject, true);
                SPvPLeaderBoardInfo item = leadboard[i] as SPvPLeaderBoardInfo;
                m_Items[i].Set(item.nickname, item.rank, item.score);
            }
            else
            {
                NGUITools.SetActive(m_Items[i].gameObject, false);
            }
        }

        m_Grid.Reposition();
        m_DragPanel.ResetPosition();
    }
    
    void TopBtnDelegate(GameObject gObj)
    {
        GetRankData();
        StartCoroutine("EnabelBtn");
    }
    void MyRankDelegate(GameObject gObj)
    {
        // A window of twenty ranks around the player, starting ten above them and clamped at 1.
        // Rank 35 gives 25 to 44; rank 4 gives 1 to 20. The rank is the boss rank from the last reply,
        // or PVPRank before one arrives.
        int myRank = m_MyBossRank > 0 ? m_MyBossRank : PlayerInfomation.Instance.PVPRank;
        int begin = myRank - 10;
        begin = begin < 1 ? 1 : begin;
        int end = begin + 19;
        m_MyRankBtn.isEnabled = false;
        m_TopBtn.isEnabled = true;

        m_ELeaderboardType.Set(ELeaderboardType.ELeaderboardType_PlayerRanking);

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossLeaderboard(m_ELeaderboardType, m_BossInfo.dbID, begin, end));
        PanelManagerCtrl.ShowWait();

        StartCoroutine("EnabelBtn");
    }
    void BackDelegate(GameObject tObj)
    {
        IBackDelegate();
    }
    void IBackDelegate()
    {
        OnClose();
    }
    void OnClose()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    public void Set(SBossInfo Info)
    {
        m_BossInfo = Info;
    }
}
