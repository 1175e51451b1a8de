/*
 * Shows the paged PvE event leaderboard for either the daily or the overall ranking. mType selects
 * the ranking, and mStartIndex is the 1-based first rank on the page. Each page request asks for
 * the range mStartIndex to mStartIndex + mPageMax. Tab and page buttons pass through CanRequest,
 * directly or via a pre-responder, and it shares RequestLeaderClickTime with
 * RequestLeaderBoradData. Replies arrive through MenuObject events, subscribed in Start and
 * removed in OnDestroy, and refill either the rows and page label or the player's own rank labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_PveEventLeaderBoard : MonoBehaviour
{

    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_TopBtn;
    [SerializeField]
    private XUIButton m_TodayBtn;
    [SerializeField]
    private XUIButton m_AllBtn;
    [SerializeField]
    private XUIButton m_CheckBtn;
    [SerializeField]
    private XUIButton m_PrePage;
    [SerializeField]
    private XUIButton m_NextPage;
    [SerializeField]
    private NGUILabel m_MyRankLab;
    [SerializeField]
    private NGUILabel m_MyScoreLab;
    [SerializeField]
    private NGUILabel m_PageLab;
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;
    [SerializeField]
    private List<LeaderBoardPveEventItem> m_List;

    /// <summary>
    /// Whole seconds of Time.realtimeSinceStartup at the last accepted request; CanRequest measures
    /// the throttle interval from this stamp.
    /// </summary>
    private int RequestLeaderClickTime = 0;
    /// <summary>
    /// 1-based rank of the first row on the current page.
    /// </summary>
    private int mStartIndex = 1;
    private int mType = (int)ePvEEventRankType.Today;
    private ELeaderboardType mLeaderboardType = new ELeaderboardType();
    
    //每页显示最大数量
    private int mPageMax = 10;
    //防止client疯狂点击
    private int RequestLeaderMaxIntevalTime = 5;

    // Use this for initialization
    void Start()
    {
        AddMenuObject();
        Init();
    }

    void OnDestroy()
    {
        RemoveMenuObject();
    }

    void AddMenuObject()
    {
        InputManager.Instance.Register(IBackDelegate);
        MenuObject.Instance.onRequestPveActivityLeaderboardOK += onRequestPveActivityLeaderboardOK;
        MenuObject.Instance.onUpdate_MyPveEventRank += onUpdate_MyPveEventRank;
    }

    void RemoveMenuObject()
    {
        MenuObject.Instance.onRequestPveActivityLeaderboardOK -= onRequestPveActivityLeaderboardOK;
        MenuObject.Instance.onUpdate_MyPveEventRank -= onUpdate_MyPveEventRank;
        InputManager.Instance.UnRegister(IBackDelegate);
    }

    void Init()
    {
        // Page requests use the Mine board type; only TopDelegate sends Top, and it does so
        // without changing this field.
        mLeaderboardType.Set((int)eLeaderboardType.Mine);
        InitDelegate();
        InitMyRankInfo();
        InitAllItem(new vectorPvPLeaderBoardInfos());
        RequestLeaderBoradData();
    }

    void InitDelegate()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_TodayBtn.AddClickDelegate(TodayDelegate);
        m_TodayBtn.AddPreResponder(PreTodayDelegate);
        m_AllBtn.AddClickDelegate(AllDelegate);
        m_AllBtn.AddPreResponder(PreAllDelegate);
        m_TopBtn.AddClickDelegate(TopDelegate);
        m_CheckBtn.AddClickDelegate(CheckDelegate);
        m_PrePage.AddClickDelegate(PrePageDelegate);
        m_NextPage.AddClickDelegate(NextPageDelegate);
    }

    /// <summary>
    /// The Today type shows the cached today rank with todayGetpointNumber. Any other mType shows
    /// PveEventAllTodayRank with tobalpointNumber.
    /// </summary>
    void InitMyRankInfo()
    {
        //获取缓存的自己的排行榜信息
        if(mType ==(int)ePvEEventRankType.Today)
        {
            m_MyRankLab.text = string.Format(StringLoc.Loc("tMyrank"), PlayerInfomation.Instance.PveEventTodayRank);
            m_MyScoreLab.text = PlayerInfomation.Instance.PveActivityRelate.todayGetpointNumber.ToString();
            
        }else
        {
            m_MyRankLab.text = string.Format(StringLoc.Loc("tMyrank"), PlayerInfomation.Instance.PveEventAllTodayRank);
            m_MyScoreLab.text = PlayerInfomation.Instance.PveActivityRelate.tobalpointNumber.ToString();
        }
        
    }


    /// <summary>
    /// Stamps RequestLeaderClickTime even on paths that skip CanRequest, such as Init and the tab
    /// handlers. A throttled tap right after opening is therefore refused. For example, start index
    /// 11 with a page size of 10 requests the range 11 to 21.
    /// </summary>
    void RequestLeaderBoradData()
    {
        RequestLeaderClickTime = (int)Time.realtimeSinceStartup;
        Debug.LogError("Rank LeaderBoard StartIndex:" + mStartIndex);
        PanelManagerCtrl.ShowWait();
        if(mType ==(int)ePvEEventRankType.Today)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
           ProtocolGame_SendRequest.RequestPveActivityLeaderboard(mType, mLeaderboardType, mStartIndex, mStartIndex + mPageMax)
           );
        }else
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
           ProtocolGame_SendRequest.RequestPveActivityLeaderboard(mType, mLeaderboardType, mStartIndex, mStartIndex + mPageMax)
           );
        }
    }

    /// <summary>
    /// Asks the server for the player's own rank, sending 1 for today and 2 otherwise; the reply
    /// arrives through onUpdate_MyPveEventRank.
    /// </summary>
    void RequestLeaderBoradMyData()
    {
        PanelManagerCtrl.ShowWait();
        if(mType ==(int)ePvEEventRankType.Today)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.requestMyPveActivityRank(1)
          );
        }else
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.requestMyPveActivityRank(2)
          );
        }
    }

    /// <summary>
    /// Row i is activated and filled when the list has an entry at i and hidden otherwise. Entries
    /// beyond m_List.Count are not displayed.
    /// </summary>
    void InitAllItem(vectorPvPLeaderBoardInfos RankingsList)
    {
        int index = 0;
        for (int i = 0, icount = m_List.Count; i < icount; i++)
        {
            if (RankingsList.Count > i)
            {
                m_List[i].gameObject.SetActive(true);
                m_List[i].Set(RankingsList[i]);
            }
            else
            {
                m_List[i].gameObject.SetActive(false);
            }
            index++;
        }
    }

    /// <summary>
    /// Refuses with a popup when no more than RequestLeaderMaxIntevalTime seconds have passed since
    /// the stamp, and otherwise stamps the current time. Stamps are truncated to int: a stamp taken
    /// at 12.9 stores 12, so a tap at 17.5 gives 5.5 and is accepted.
    /// </summary>
    bool CanRequest()
    {
        if (Time.realtimeSinceStartup - RequestLeaderClickTime <= RequestLeaderMaxIntevalTime)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("oftenRequestLeader"), null);
            return false;
        }

        RequestLeaderClickTime = (int)Time.realtimeSinceStartup;

        return true;
    }

    /// <summary>
    /// The page number is (mStartIndex - 1) / mPageMax + 1, with a negative offset clamped to 0.
    /// For example, start index 21 gives 20 / 10 + 1 = 3.
    /// </summary>
    void InitPage()
    {
        int page = mStartIndex - 1;
        page = page >= 0 ? page : 0;
        m_PageLab.text = (page / mPageMax + 1).ToString();
    }

    void CloseDelegate(GameObject gObj)
    {
        IBackDelegate();
    }

    void IBackDelegate()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        PanelManagerCtrl.ShowDialog("PveEvent_Dlg");
    }

    /// <summary>
    /// Switching tab returns to the first page and refreshes the own-rank labels from cache before
    /// requesting the new page.
    /// </summary>
    void TodayDelegate(GameObject gObj)
    {
        mType = (int)ePvEEventRankType.Today;
        mStartIndex = 1;
        InitMyRankInfo();
        RequestLeaderBoradData();
    }


    /// <summary>
    /// Pre-responder for the Today tab; when CanRequest refuses, it sets PreClickValid false on the
    /// clicked button.
    /// </summary>
    void PreTodayDelegate(GameObject gObj)
    {
        if (!CanRequest())
        {
            gObj.GetComponent<XUIButton>().PreClickValid = false;
            return;
        }
    }

    void AllDelegate(GameObject gObj)
    {
        mType = (int)ePvEEventRankType.All;
        mStartIndex = 1;
        InitMyRankInfo();
        RequestLeaderBoradData();
    }

    void PreAllDelegate(GameObject gObj)
    {
        if (!CanRequest())
        {
            gObj.GetComponent<XUIButton>().PreClickValid = false;
            return;
        }
    }

    /// <summary>
    /// Requests the first page as the Top board type, while mLeaderboardType stays Mine. Later page
    /// changes therefore ask for Mine again.
    /// </summary>
    void TopDelegate(GameObject gObj)
    {
        if (!CanRequest())
        {
            return;
        }
        mStartIndex =  1;
        PanelManagerCtrl.ShowWait();
        if(mType ==(int)ePvEEventRankType.Today)
        {
            // 返回当前前10 
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.RequestPveActivityLeaderboard(mType, new ELeaderboardType((int)eLeaderboardType.Top), mStartIndex, mStartIndex + mPageMax)
           );
        }else
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.RequestPveActivityLeaderboard(mType, new ELeaderboardType((int)eLeaderboardType.Top), mStartIndex, mStartIndex + mPageMax)
           );
        }
    }

    void CheckDelegate(GameObject gObj)
    {
        if (!CanRequest())
        {
            return;
        }
        // 返回前X 和后X 
        RequestLeaderBoradMyData();

    }

    /// <summary>
    /// Moves back one page, clamped so the start index never drops below 1. For example, 11 becomes
    /// 1, and 1 becomes -9 and is clamped to 1.
    /// </summary>
    void PrePageDelegate(GameObject gObj)
    {
        if (!CanRequest())
        {
            return;
        }
        mStartIndex = mStartIndex - mPageMax;
        mStartIndex = mStartIndex >= 1 ? mStartIndex : 1;

        RequestLeaderBoradData();
    }

    void NextPageDelegate(GameObject gObj)
    {
        if (!CanRequest())
        {
            return;
        }
        // Advances by one page; only the lower bound of 1 is enforced here.
        mStartIndex = mStartIndex + mPageMax;
        mStartIndex = mStartIndex >= 1 ? mStartIndex : 1;
        RequestLeaderBoradData();
    }


    /// <summary>
    /// The leaderboardType argument is not used. The scroll position is reset when a drag panel is
    /// assigned, then the rows and page label are refilled from the current mStartIndex.
    /// </summary>
    void onRequestPveActivityLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard)
    {
        //重置UIPanel位置
        if (m_DragPanel != null)
        {
            m_DragPanel.ResetPosition();
        }
        InitAllItem(leadboard);
        InitPage();
    }

    void onUpdate_MyPveEventRank()
    {
        InitMyRankInfo();
    }

  
}
