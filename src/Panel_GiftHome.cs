/*
 * Hub dialog for daily, level-up and achievement rewards, with a badge for claimable daily rewards
 * and a red dot per reward kind. Awake publishes the instance through the static Instance field,
 * and OnDestroy clears it. Every reward event subscribed in Start funnels into OnUpdateState,
 * which recomputes all indicators from PlayerInfomation.Instance. Three tab checkboxes switch the
 * matching sub-panels on and off. Hide and Show move the whole dialog off screen or back,
 * optionally after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_GiftHome : MonoBehaviour 
{
	[SerializeField]
	private GameObject m_NumObj;
	[SerializeField]
	private NGUILabel m_Num;
	[SerializeField]
	private XUIButton m_CloseBtn;
	[SerializeField]
	private XUIButton m_TimeGiftBtn;

	[SerializeField]
	private NGUICheckbox[] m_Tabs;
    
    [SerializeField]
    private Panel_LevelUpReward m_LevelUpRewardPanel;
    
    [SerializeField]
    private Panel_Achievement m_AchievementPanel;

    [SerializeField]
    private Panel_DayReward m_DayRewardPanel;

    [SerializeField]
    private List<NGUISprite> m_RedPot = new List<NGUISprite>();

    /// <summary>
    /// Points at the live dialog between Awake and OnDestroy and is null once it is destroyed.
    /// </summary>
    public static Panel_GiftHome Instance = null;

    private bool m_IsHide;

    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }
	void Start () 
    {
        MenuObject.Instance.onGetDayReward += onGetDayReward;
        MenuObject.Instance.onCompleteAchievement += OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement += OnCompleteAchievement;
        MenuObject.Instance.onGetLevelupReward += onGetLevelupReward;
        MenuObject.Instance.onUpdateDayOnlineReward += OnUpdateDayOnlineReward;

        // Tab index 0 drives the daily reward panel, 1 the level-up panel and 2 the achievement
        // panel.
        m_Tabs[0].onStateChange += tabDayRewardDelegate;
        m_Tabs[1].onStateChange += tabLevelUpDelegate;
        m_Tabs[2].onStateChange += tabAchievementDelegate;

        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_TimeGiftBtn.AddClickDelegate(TimeGiftDelegate);

        OnUpdateState();

        // BackDelegate is registered with InputManager so the back input closes the dialog the
        // same way as the close button.
        InputManager.Instance.Register(BackDelegate);
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);

        MenuObject.Instance.onGetDayReward -= onGetDayReward;
        MenuObject.Instance.onCompleteAchievement -= OnCompleteAchievement;
        MenuObject.Instance.onGetLevelupReward -= onGetLevelupReward;
        MenuObject.Instance.onUpdateDayOnlineReward -= OnUpdateDayOnlineReward;
        MenuObject.Instance.onUpdateCompleteAchievement -= OnCompleteAchievement;
        Instance = null;
    }

    void onGetDayReward(int DayId)
    {
        OnUpdateState();
    }

	void CloseDelegate(GameObject tObj)
	{
		BackDelegate();
	}

	void BackDelegate()
	{
		PanelManagerCtrl.DestroyDialog("GiftHome_Dlg");
	}

    void OnCompleteAchievement(int AchievementID, int RewardID)
    {
        OnUpdateState();
    }

    void OnUpdateDayOnlineReward()
    {
        OnUpdateState();
    }
	
	void onGetDayOnlineReward(int id)
    {
        OnUpdateState();
    }
    
    void onGetLevelupReward(int level)
    {
        OnUpdateState();
    }

    public void OnUpdateState()
    {
        // The badge shows the number of claimable daily rewards, e.g. 2, and hides when that
        // number is 0.
        if (GetDayReWardState() != 0)
        {
            NGUITools.SetActive(m_NumObj, true);
            int needToShow = GetDayReWardState();
            m_Num.text = string.Format("{0}", needToShow);
        }
        else
        {
            NGUITools.SetActive(m_NumObj, false);
        }
        
        //每日在线
        if (GetOnlineState())
        {
            // Red dots 0, 1 and 2 follow the online, level-up and achievement checks, each
            // switched on or off independently.
            NGUITools.SetActive(m_RedPot[0].gameObject, true);
        }
        else
        {

            NGUITools.SetActive(m_RedPot[0].gameObject, false);

        }
        //等级称号
        if (GetLevelUpdState()) 
        {
            NGUITools.SetActive(  m_RedPot[1].gameObject, true);
        }
        else
        {

            NGUITools.SetActive(  m_RedPot[1].gameObject, false);
        }
        //成就
        if (GetAchievementState()) 
        {
            NGUITools.SetActive(  m_RedPot[2].gameObject, true);
        }
        else
        {

            NGUITools.SetActive(  m_RedPot[2].gameObject, false);
        }
    }

    void TimeGiftDelegate(GameObject gObj)
    {
        // The timed gift panel opens only when online reward data exists and has entries;
        // otherwise a please-wait popup appears.
        if (PlayerInfomation.Instance.OnlineRewardInfo != null && PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo.Count > 0)
        {
            PanelManagerCtrl.BringIn("TimeGift_Panel", SwitchType.None);
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tPleaseWait"), null);
        }

    }

	void tabLevelUpDelegate(bool val)
	{
		if(val)
		{
			// Selecting a tab whose data is missing or empty leaves its panel as it was instead of
			// showing it; deselecting always hides it.
			if (PlayerInfomation.Instance.LevelupReward != null && PlayerInfomation.Instance.LevelupReward.Count > 0)
			{
                m_LevelUpRewardPanel.gameObject.SetActive(true);
			}
		}
		else
		{
			m_LevelUpRewardPanel.gameObject.SetActive(false);
		}
	}
	
	void tabDayRewardDelegate(bool val)
	{
        if (val)
		{
			if (PlayerInfomation.Instance.DayRewrad != null)
			{
                m_DayRewardPanel.gameObject.SetActive(true);
			}
		}
		else
		{
            m_DayRewardPanel.gameObject.SetActive(false);
		}
	}
	
	void tabAchievementDelegate(bool val)
	{
		if (val)
		{
           m_AchievementPanel.gameObject.SetActive(true);
		}
		else
		{
            m_AchievementPanel.gameObject.SetActive(false);
		}
	}
	bool GetOnlineState()
	{
		bool ret = false;
		// Requires OnlineRewardInfo to be non-null; returns true as soon as any reward is finished
		// but not yet taken.
		foreach(var item in PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo)
		{
			if(item.Value.OnlineOneRewardInfoSimple.finishflag == true 
			   && item.Value.OnlineOneRewardInfoSimple.getflag == false)
			{
				ret = true;
				break;
			}
		}
		return ret;
	} 

	bool GetLevelUpdState()
	{
		bool ret = false;
		foreach(var item in PlayerInfomation.Instance.LevelupReward) 
		{
			// True if any level-up reward entry has flag 1.
			if(item.Value.LevelupRewardInfo.flag == 1)
			{
				ret = true;
				break;
			}
		}
		return ret;
	}
	bool GetAchievementState()
	{
		bool ret = false;

        foreach( var item in PlayerInfomation.Instance.AchievementRewardFlag)
        {
            int AchievementID = item.Key;
            if (DataManager.Instance.AchivementData.ContainsKey(AchievementID))
            {
                AchievementData TheData = DataManager.Instance.AchivementData[AchievementID];

                // Achievements with IsShow 0 and those with CriteriaType 34 or 35 never light the
                // dot; the first remaining entry whose flag is false does.
                if (TheData.IsShow == 0)
                {
                    continue;
                }
                else
                {
                    if (DataManager.Instance.AchivementData[AchievementID].CriteriaType == 34 || DataManager.Instance.AchivementData[AchievementID].CriteriaType == 35)
                    {
                    }
                    else
                    {
                        if (item.Value == false)
                        {
                            ret = true;
                            break;
                        }

                    }

                }

               
            }
            else
            {
                // Ids missing from AchivementData are logged and skipped rather than failing.
                LogManager.Log_Debug("Achievement.cs，GetAchievementState,AchievementId Error:" + AchievementID);
            }
        }

		return ret;
	}
    
    int GetDayReWardState()
    {
        int iRet = 0;
        // The loop count comes from itemInfoSimpleMap, while statuses are read by index from
        // dayRewardStatusVec, so that vector needs at least as many entries.
        int count = PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap.Count;
        for (int i = 0; i < count; i++)
        {
            if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[i] == (int)DayRewardStatus.GetAble)
            {
                iRet++;
            }
        }
        return iRet;
    }

    public void Hide(float delay)
    {
        // A zero delay hides at once; any other value waits that many seconds in a coroutine.
        if (0 == delay)
        {
            // Hiding moves the dialog to y 7000 instead of deactivating it, so it stays alive and
            // subscribed.
            this.transform.localPosition = new Vector3(0, 7000, 0);
            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay));
        }
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.transform.localPosition = new Vector3(0, 7000, 0);
        m_IsHide = true;
    }

    public void Show(float delay)
    {
        
        // Unlike Hide, Show always goes through the coroutine, so even a zero delay takes effect
        // only after the yield, not within this call.
        StartCoroutine(ShowCoroutine(delay));

    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.transform.localPosition = new Vector3(0, 0, 0);
        m_IsHide = false;
    }
}
