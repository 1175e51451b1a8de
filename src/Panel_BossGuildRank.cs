/*
 * Shows a guild boss leaderboard in pages of 20 rows. Set must supply the boss info before Start
 * runs, because Start's Init sends the first request with m_BossInfo.dbID. Start also fills the
 * rows with an empty list, which hides every row until onGetGuildBossLeaderboard delivers data to
 * On_RequestOK. The top and my-rank buttons switch between two views. After each switch, EnabelBtn
 * locks both buttons for a while.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Panel_BossGuildRank : MonoBehaviour 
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

    SBossInfo m_BossInfo;

    [SerializeField]
    GameObject m_BG;

    /// <summary>
    /// 0 means the top view and 1 means the view around the player's own rank. EnabelBtn uses it to
    /// decide which button to re-enable.
    /// </summary>
    ELeaderboardType m_ELeaderboardType = new ELeaderboardType(0);

    int MyRanK;

	void Start () 
    {
        MenuObject.Instance.onCloseDlg += OnClose;
        MenuObject.Instance.onGetGuildBossLeaderboard += On_RequestOK;
        Init();
        On_RequestOK(new vectorPvPLeaderBoardInfos(),0,0);   
	}

    void OnDestroy()
    {
        MenuObject.Instance.onCloseDlg -= OnClose;
        MenuObject.Instance.onGetGuildBossLeaderboard -= On_RequestOK;
    }

	void Init()
        {
            m_TopBtn.AddClickDelegate(TopBtnDelegate );
            m_MyRankBtn.AddClickDelegate(MyRankDelegate);
            m_BackBtn.AddClickDelegate(BackDelegate);
            GetRankData();
            StartCoroutine("EnabelBtn");
        }

     /// <summary>
     /// Disables both buttons, waits one frame plus 4 seconds, then enables only the button that
     /// switches to the other view.
     /// </summary>
     IEnumerator EnabelBtn()
        {
            m_MyRankBtn.isEnabled = false ;
            m_TopBtn.isEnabled  = false ;

            yield return null;

            yield return new WaitForSeconds(4f);

            if(m_ELeaderboardType.Get() == 0)
            {
                 m_MyRankBtn.isEnabled = true ;
            }
             else
            {
                m_TopBtn.isEnabled = true;
            }

          
        }


    void GetRankData()
    {
        int startNum =  1;
        // Requests ranks 1 through 20.
        int endNum =  startNum + 19;
        m_MyRankBtn.isEnabled = true;
        m_TopBtn.isEnabled = false;
        m_ELeaderboardType.Set(0);

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossGuildLeaderboard(m_BossInfo.dbID, startNum, endNum));
        PanelManagerCtrl.ShowWait();
    }

    void On_RequestOK(vectorPvPLeaderBoardInfos leadboard, int rank ,int bossAttackHP)
    {
        // Stored so that MyRankDelegate can centre its request on the player's rank.
        MyRanK = rank;

        // Each row shows the entry at its index or is hidden; rows beyond the received count stay
        // hidden.
        for (int i = 0, j = m_Items.Count; i < j; i++)
        {
            if (i < leadboard.Count)
            {
                NGUITools.SetActive(m_Items[i].gameObject, true);
                SPvPLeaderBoardInfo tInfo = leadboard[i];
                m_Items[i].Set(tInfo.nickname, tInfo.rank, tInfo.score);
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
        // The window starts 10 places above the player's rank and is clamped to 1. Rank 35
        // requests 25 to 44, and rank 4 requests 1 to 20.
        int startNum = MyRanK - 10;

        startNum = startNum < 1 ? 1 : startNum;
        int endNum = startNum + 19;



        m_MyRankBtn.isEnabled = false;
        m_TopBtn.isEnabled = true;
        m_ELeaderboardType.Set(1);

        Debug.LogError(startNum + ":" + endNum);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossGuildLeaderboard(m_BossInfo.dbID, startNum, endNum));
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
        // Destroys the dialog by this GameObject's name, both from the back button and from the
        // onCloseDlg event.
        PanelManagerCtrl.DestroyDialog(name);
    }

    public void Set(SBossInfo Info)
    {
        m_BossInfo = Info;
    }
}
