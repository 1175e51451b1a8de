/*
 * Shows the outcome of one five-battle round. Set takes a result index, reads the current round
 * and base score from player data, and looks up that round's table entry. It then shows either the
 * win object, or the lost object with a win or loss sprite. The score breakdown and star animation
 * run in onFight5GameOver, which fires on the MenuObject event subscribed in Start, or is called
 * directly from Set when the current round is 0. The close button leaves for the main menu only in
 * the map state checked in CloseDelegate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_FiveBattleMatchEnd : MonoBehaviour {
	
    [SerializeField]
    private List<MatchEndStar> m_Stars;
    
    [SerializeField]
    private GameObject m_Win;
    
    [SerializeField]
    private GameObject m_Lost;
    
    [SerializeField]
    private NGUISprite m_ResultSprite;
    
    [SerializeField]
    private NGUILabel m_OldPoint;

    [SerializeField]
    private NGUILabel m_AddPoint;
    
    [SerializeField]
    private NGUILabel m_AddPointInfo;
    
    [SerializeField]
    private NGUILabel m_TotalPoint;
    
    [SerializeField]
    private NGUILabel m_RankPoint;
    
    [SerializeField]
    private XUIButton m_CloseBtn;

    /// <summary>
    /// True only when Set received index 0. It selects the win multipliers, the win sprite and the
    /// star animation.
    /// </summary>
    private bool m_Result;

    /// <summary>
    /// Stays null when the round table has no entry for the round, and InitInfo then skips the
    /// whole score breakdown.
    /// </summary>
    private Fing5FightRoundData m_RoundData;

    /// <summary>
    /// Round captured in Set. It is compared with the round table's Count to tell the final round
    /// from earlier ones.
    /// </summary>
    private int m_BefRound;

    private int m_BaseScore;
    
    private bool m_IsSuper;
    
	void Start () {
        
        AddMenuObject();

        Init();
	}
    
    void OnDestroy() {
        RemoveMenuObject();
    }
    
    private void AddMenuObject() {
        MenuObject.Instance.onFight5GameOver += onFight5GameOver;
    }
    
    private void RemoveMenuObject() {
        MenuObject.Instance.onFight5GameOver -= onFight5GameOver; 
    }
    
    bool ShowAnimtion;
    void Init() {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }
    
    void InitInfo() {
        if (m_RoundData == null) {
            return;
        }
        InitAddInfo();
    }


    /// <summary>
    /// The added score is the base score times the round's multiplier, truncated by the int cast.
    /// For example, base 101 with multiplier 1.25 gives 126.25, which becomes 126; with
    /// BeforeTodayScore 500 the total shown is 626. Normal fights use the
    /// "FiveBattleCalNumWinLeft1" text and super fights use "FiveBattleCalNumWinLeft".
    /// </summary>
    void InitAddInfo()
    {
        int tScore = 0;
        
        if (!m_IsSuper)
        {
            if (m_Result)
            {
                m_AddPointInfo.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinLeft1"), m_BaseScore, m_RoundData.NormalFightWin);
                
                tScore = (int)(m_BaseScore * m_RoundData.NormalFightWin);

            }
            else
            {
                m_AddPointInfo.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinLeft1"), m_BaseScore, m_RoundData.NormalFightLost);
                
                tScore = (int)(m_BaseScore * m_RoundData.NormalFightLost);
            }
            
            m_AddPoint.text = tScore.ToString();
        }
        else
        {
            if (m_Result)
            {
                m_AddPointInfo.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinLeft"), m_BaseScore, m_RoundData.SuperFightWin);
                
                tScore = (int)(m_BaseScore * m_RoundData.SuperFightWin);
            }
            else
            {
                m_AddPointInfo.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinLeft"), m_BaseScore, m_RoundData.SuperFightLost);
                
                tScore = (int)(m_BaseScore * m_RoundData.SuperFightLost);
            }
            
            m_AddPoint.text = tScore.ToString();
        }
        
        m_OldPoint.text = PlayerInfomation.Instance.BeforeTodayScore.ToString();
        m_TotalPoint.text = (PlayerInfomation.Instance.BeforeTodayScore + tScore).ToString();
        
        m_RankPoint.text = PlayerInfoDataTool.PlayFiveBattleRank(false);
    }
    
    
    void InitResult() {
        m_ResultSprite.spriteName = m_Result? "shengli_win": "shibai_lost";
    }
    
    /// <summary>
    /// Outside the checked state, which is a MainGameUnity instance plus MapID -4, a click does
    /// nothing.
    /// </summary>
    void CloseDelegate(GameObject gObj) {
        if (MainGameUnity.instance != null && PlayerInfomation.Instance.MapID == -4 ) {
            Scene_Main.StartPanelName = "FiveBattleHome_Panel";
            UIManager.LoadScene("Menu_Main");
            return;
        }
    }
    
    void onFight5_FightResult(bool isResult)
    {
    }
    
    void onFight5GameOver()
    {
        InitInfo();
        
        // Stars play only for a win on the final round, that is, when the round equals the table's
        // Count.
        if (m_Result && m_BefRound == DataManager.Instance.Fing5FightRoundData.Count)
        {
            // The coroutine is started by its name string, so renaming PlayAnimtion silently stops
            // the animation.
            StartCoroutine("PlayAnimtion");
        }
    }
    
    IEnumerator PlayAnimtion()
    {
        // Waits one frame, then shows every star in list order.
        yield return null;
        
        for (int i = 0; i < m_Stars.Count; i++)
        {
            m_Stars[i].Show();
        }
    }
    
    IEnumerator FiveWinCoroutine()
    {
        yield return null;
    }
    
    public void Set(int tResultIndex)
    {
        // Index 0 means win; any other index means loss.
        m_Result = tResultIndex == 0;
        
        // Every fight type other than Normal_Fight is scored as super.
        m_IsSuper = Panel_HomeFivebattle.mFighType.Get() == SelectFighType.Normal_Fight ? false : true;
        
        m_BefRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
        
        m_BaseScore = PlayerInfomation.Instance.Fight5Data.CurrentRoundScore;
        
        // With no table entry for the current round, Set stops here, so m_RoundData is cleared
        // and the win and loss objects are left as they were.
        if (!DataManager.Instance.Fing5FightRoundData.ContainsKey(m_BefRound)) {
            m_RoundData = null;
            return;
        }

        ShowAnimtion = false;
        
        m_RoundData = DataManager.Instance.Fing5FightRoundData[m_BefRound];
        
        // With five table entries, a win in round 3 takes this branch and fills the win object, a
        // win in round 5 takes the next branch, and any loss takes the last one.
        if (m_Result && m_BefRound != DataManager.Instance.Fing5FightRoundData.Count)
        {
            NGUITools.SetActive(m_Win, true);

            NGUITools.SetActive(m_Lost, false);
            
            int tMatchScore = PlayerInfomation.Instance.Fight5Data.CurrentRoundScore;
            
            int tMatchRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
            
            bool tSuper = Panel_HomeFivebattle.mFighType.Get() == SelectFighType.Normal_Fight ? false : true;
            
            m_Win.GetComponent<FiveBattleWinResultItem>().Set(tMatchScore, tMatchRound, tSuper);

        }
        else if (m_Result && m_BefRound == DataManager.Instance.Fing5FightRoundData.Count)
        {
            NGUITools.SetActive(m_Win, false);
            
            NGUITools.SetActive(m_Lost, true);
            
            InitResult();
            
            ShowAnimtion = true;
        }
        else
        {
            NGUITools.SetActive(m_Win, false);
            
            NGUITools.SetActive(m_Lost, true);
            InitResult();
        }
        
        // Round 0 gets no game-over event to wait for, so the breakdown and animation check run
        // immediately.
        if (PlayerInfomation.Instance.Fight5Data.CurrentRound == 0)
        {
            onFight5GameOver();
        }
    }
    
}
