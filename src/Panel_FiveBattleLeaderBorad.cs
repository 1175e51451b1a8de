/*
 * Five-battle leaderboard dialog with a today tab (mType 0) and an all-time world tab (mType 1),
 * paged ten ranks at a time. Each page request shows the wait indicator and asks the server for
 * ranks starting at mStartIndex. The onFight5_GetRankings event fills the rows and, when its flag
 * is set, the page number. A separate refresh request updates the player's own rank and score
 * through onUpdateFight5RankInfo. Button-driven requests are throttled by CanRequest, which
 * demands more than five seconds between accepted clicks.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_FiveBattleLeaderBorad : MonoBehaviour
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
    private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private List<LeaderBoradFiveBattleItem> m_List;

    private int mType = 0;
    /// <summary>
    /// 1-based rank where the requested page starts; the paging handlers keep it at 1 plus a
    /// multiple of mPageMax.
    /// </summary>
    private int mStartIndex = 1;
    private int mPageMax = 10;

    /// <summary>
    /// Whole seconds since startup of the last accepted click; it starts at 0, so clicks within the
    /// first five seconds after startup are also refused.
    /// </summary>
    private int RequestLeaderClickTime = 0;
    private int RequestLeaderMaxIntevalTime = 5;
	// Use this for initialization
	void Start () 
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
        MenuObject.Instance.onFight5_GetRankings += onFight5_GetRankings;
        MenuObject.Instance.onUpdateFight5RankInfo += onUpdateFight5RankInfo;
    }

    void RemoveMenuObject()
    {
        MenuObject.Instance.onFight5_GetRankings -= onFight5_GetRankings;
        MenuObject.Instance.onUpdateFight5RankInfo -= onUpdateFight5RankInfo;
    }

    void Init()
    {
        InitDelegate();
        InitMyRankInfo();
        // Rows stay hidden until the first server reply; this opening request bypasses CanRequest,
        // so it does not start the throttle.
        InitAllItem(new vectorFight5_RankingsList());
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

    void InitMyRankInfo()
    {
        if (mType == 0)
        {
            m_MyRankLab.text = string.Format(StringLoc.Loc("tMyrank"), PlayerInfoDataTool.PlayFiveBattleRank(false));
            m_MyScoreLab.text = PlayerInfomation.Instance.Fight5Data.TodayScore.ToString();
        }
        else
        {
            m_MyRankLab.text = string.Format(StringLoc.Loc("tMyrank"),PlayerInfoDataTool.PlayFiveBattleRank(true));
            m_MyScoreLab.text = PlayerInfomation.Instance.Fight5Data.WorldScore.ToString();
        }
    }


    void RequestLeaderBoradData()
    {
        Debug.LogError("mStartIndex:" + mStartIndex);
        PanelManagerCtrl.ShowWait();
        if (mType == 0)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_GetTodayRankings_request(mStartIndex));
        }
        else
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_GetWorldRankings_request(mStartIndex));
        }
    }

    void RequestLeaderBoradMyData()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_RefreshRankings_request());
    }

    void InitAllItem(vectorFight5_RankingsList RankingsList)
    {
        int index = 0;
        for (int i = 0,max = m_List.Count; i < max; i++)
        {
            // Rows beyond the returned count are hidden; entries beyond the row count are not
            // shown.
            if (RankingsList.Count > i)
            {
                m_List[i].gameObject.SetActive(true);
                m_List[i].Set((Fight5_RankingsData)RankingsList[i]);
            }
            else
            {
                m_List[i].gameObject.SetActive(false);
            }
            index++;
        }
    }

    void InitPage()
    {
        int index = mStartIndex - 1;
        index = index >= 0 ? index : 0;

        // The page label is (start − 1) / 10 + 1 in integer division, e.g. start 21 gives 20 / 10
        // + 1 = 3.
        m_PageLab.text = (index / mPageMax + 1).ToString();
    }


    bool CanRequest()
    {
        // The stored stamp is truncated to whole seconds: a click at 12.7 s stores 12, so a click
        // at 16.9 s (4.9 after the stamp) is refused and one at 17.5 s is accepted.
        if (Time.realtimeSinceStartup - RequestLeaderClickTime <= RequestLeaderMaxIntevalTime)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("oftenRequestLeader"));
            return false;
        }
        else
        {
            RequestLeaderClickTime = (int)Time.realtimeSinceStartup;
        }
        return true;
    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void TodayDelegate(GameObject gObj)
    {
        mType = 0;
        // Switching tab refreshes the own-rank labels from local data and restarts at rank 1.
        InitMyRankInfo();
        mStartIndex = 1;
        RequestLeaderBoradData();
    }

    /// <summary>
    /// The Today and All click handlers do not call CanRequest themselves; this pre-responder does,
    /// and on refusal clears PreClickValid on the button.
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
        mType = 1;
        InitMyRankInfo();
        mStartIndex = 1;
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

    void TopDelegate(GameObject gObj)
    {
        if (!CanRequest()) return;
        mStartIndex = 1;
        RequestLeaderBoradData();
    }

    void CheckDelegate(GameObject gObj)
    {
        if (!CanRequest()) return;
        RequestLeaderBoradMyData();
    }

    void PrePageDelegate(GameObject gObj)
    {
        if (!CanRequest()) return;
        // Going back from 21 gives 11; from 1 it gives −9, which is clamped to 1. Next has no
        // upper bound here.
        mStartIndex = mStartIndex - mPageMax;
        mStartIndex = mStartIndex >= 1 ? mStartIndex : 1;
        RequestLeaderBoradData();
    }

    void NextPageDelegate(GameObject gObj)
    {
        if (!CanRequest()) return;
        mStartIndex = mStartIndex + mPageMax;
        mStartIndex = mStartIndex >= 1 ? mStartIndex : 1;
        RequestLeaderBoradData();
    }


    #region  服务器返回
    void onFight5_GetRankings(bool falg, vectorFight5_RankingsList RankingsList)
    {
        if(m_Panel != null)
        {
            // Scrolls the list back to its start before the new rows are filled, when a draggable
            // panel is assigned.
            m_Panel.ResetPosition();
        }
        InitAllItem(RankingsList);
        if (falg) InitPage();
    }

    void onUpdateFight5RankInfo()
    {
        InitMyRankInfo();
    }
    #endregion
}
