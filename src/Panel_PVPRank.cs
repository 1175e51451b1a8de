/*
 * Shows a 20-row window of the arena leaderboard, either the top 20 or rows around the player's
 * own rank. Each button sends a leaderboard request and records which view was asked for in
 * m_ELeaderboardType. The reply arrives through onGetLeaderboardList and fills the row items. A
 * coroutine locks both buttons for a few seconds after a switch, then re-enables the one that
 * leads to the other view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Panel_PVPRank : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_TopBtn;
    [SerializeField]
    private XUIButton m_MyRankBtn;
    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;
    [SerializeField]
    private List<PVPRankItem> m_Items;
    [SerializeField]
    private GameObject m_BG;

    private ELeaderboardType m_ELeaderboardType = new ELeaderboardType((int)ELeaderboardType.Top);

    #region MonoBehaviour
    // Use this for initialization
    void Start()
    {
        MenuObject.Instance.onGetLeaderboardList += On_RequestOK;
        Init();
        // Called with an empty list so every row is hidden until the first server reply arrives.
        On_RequestOK(m_ELeaderboardType, new List<PlayerInfo>());
        InputManager.Instance.Register(IBackDelegate);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetLeaderboardList -= On_RequestOK;
        InputManager.Instance.UnRegister(IBackDelegate);
    }
    #region 初始化
    /// <summary> 初始化 </summary>
    private void Init()
    {
        m_TopBtn.AddClickDelegate(TopBtnDelegate);
        m_MyRankBtn.AddClickDelegate(MyRankDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);
        GetRankData();
    }

    private void GetRankData()
    {
        int start = 1;
        // Inclusive range of 20 rows, 1 to 20.
        int end = start + 19;
        m_MyRankBtn.isEnabled = true;
        // The view being requested has its button disabled and the other button enabled.
        m_TopBtn.isEnabled = false;
        m_ELeaderboardType.Set((int)ELeaderboardType.Top);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPLeaderboard(m_ELeaderboardType, start, end));
        PanelManagerCtrl.ShowWait();
    }
    #endregion   
    #endregion

    #region CallBack Function
    /// <summary> 请求回应 </summary>
    private void On_RequestOK(ELeaderboardType leaderboardType, List<PlayerInfo> playerlist)
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            NGUITools.SetActive(m_Items[i].gameObject, false);
        }
        // Rows beyond the number of prepared items are dropped; after filling, the grid is re-laid
        // out and the scroll position reset so the list starts at the top.
        for (int i = 0; i < playerlist.Count; i++)
        {
            if (i < m_Items.Count)
            {
                m_Items[i].Set(playerlist[i]);
                NGUITools.SetActive(m_Items[i].gameObject, true);
            }
        }
        m_Grid.Reposition();
        m_DragPanel.ResetPosition();
    }

    /// <summary> 返回前20名 </summary>
    private void TopBtnDelegate(GameObject gObj)
    {
        GetRankData();
        StartCoroutine("EnabelBtn");
    }
    /// <summary> 我的排名 </summary>
    private void MyRankDelegate(GameObject gObj)
    {
        // Centres the window on the player, ten rows above. Rank 35 gives rows 25 to 44; rank 4
        // gives -6, clamped to 1, so rows 1 to 20.
        int rank = PlayerInfomation.Instance.PVPRank - 10;
        rank = rank < 1 ? 1 : rank;
        int start = rank;
        int end = start + 19;
        m_MyRankBtn.isEnabled = false;
        m_TopBtn.isEnabled = true;
        m_ELeaderboardType.Set((int)ELeaderboardType.MyRank);
        // Started by name, so the string must match the coroutine method's name.
        StartCoroutine("EnabelBtn");
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPLeaderboard(m_ELeaderboardType, start, end));
        PanelManagerCtrl.ShowWait();
    }

    private IEnumerator EnabelBtn()
    {
        m_MyRankBtn.isEnabled = false;
        m_TopBtn.isEnabled = false;
        yield return null;
        // Both buttons stay disabled for about 4 seconds after a switch.
        yield return new WaitForSeconds(4f);
        // Only the button for the view not currently shown is re-enabled.
        if (m_ELeaderboardType.Get() == (int)ELeaderboardType.Top)
        {
            m_MyRankBtn.isEnabled = true;
        }
        else
        {
            m_TopBtn.isEnabled = true;

        }
    }
    /// <summary> 返回 </summary>
    private void BackDelegate(GameObject tObj)
    {
        IBackDelegate();
    }
    private void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("PVPHome_Panel",SwitchType.None);
    }
    #endregion
}
