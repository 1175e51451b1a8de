/*
 * Manages a grid of home-screen buttons, showing or hiding each from player data and the synced
 * clock and repositioning the grid after every change. Start subscribes to three MenuObject events
 * and runs Init; each event handler re-evaluates its own button before repositioning. Update polls
 * the DoubleBeginTime to DoubleEndTime window every frame to toggle an effect object, and
 * refreshes the seven-day countdown label. The PVE icon texture is loaded at most once, guarded by
 * isLoad. OnDestroy removes the same three handlers.
 */
using UnityEngine;

public class HomeBtnShowItem : MonoBehaviour
{
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    XUIButton m_FiveBattleBtn;
    [SerializeField]
    XUIButton m_PveEventBtn;
    [SerializeField]
    NGUITexture m_PveIcon;
    [SerializeField]
    GameObject VfxPveObj;
    [SerializeField]
    XUIButton m_SevenDayBtn;
    [SerializeField]
    GameObject m_SevenDayIcon;
    [SerializeField]
    NGUILabel m_LeftSevenDay;
    [SerializeField]
    XUIButton m_ActivityBtn;

    /// <summary>
    /// Last result of GetStatePve; Update compares against it so the effect object is toggled only
    /// when the window opens or closes.
    /// </summary>
    bool FlagPveEvent;
    bool isLoad = false;
    void Start()
    {
        AddMenuObject();
        Init();
    }

    void OnDestroy()
    {
        RemoveMenuObject();
    }

    // Update is called once per frame
    void Update()
    {
        //判断活动状态
        if (FlagPveEvent != GetStatePve())
        {
            // The values differ, so negating is the same as taking the new state.
            FlagPveEvent = !FlagPveEvent;
            ShowVfxPve();
        }
        UpdateLeftSevenDay();
    }

    void AddMenuObject()
    {
        MenuObject.Instance.onFight5_Data_request += onFight5;
        MenuObject.Instance.onUpdate_PVEActivity += onUpdate_PVEActivity;
        MenuObject.Instance.onUpdateSevenDaysData += onUpdateSevenDaysData;
    }

    void RemoveMenuObject()
    {
        MenuObject.Instance.onFight5_Data_request -= onFight5;
        MenuObject.Instance.onUpdate_PVEActivity -= onUpdate_PVEActivity;
        MenuObject.Instance.onUpdateSevenDaysData -= onUpdateSevenDaysData;
    }

    /// <summary>
    /// Visibility checks run before the first reposition; the grid is repositioned again after
    /// InitSevenDay because that can show or hide another button.
    /// </summary>
    void Init()
    {
        InitDelegate();
        InitShowPve();
        InitShowFiveBattle();
        ResetPosition();
        // Seeds the cached state and applies it at once instead of waiting for the first Update.
        FlagPveEvent = GetStatePve();
        ShowVfxPve();
        InitSevenDay();
        ResetPosition();
    }

    void LoadPVe()
    {
        if (!isLoad)
        {
            isLoad = true;
            ResourceManager.LoadTexture(m_PveIcon, "pve_events", true);
        }
    }

    void InitDelegate()
    {
        m_FiveBattleBtn.AddClickDelegate(Fight5Delegate);
        m_PveEventBtn.AddClickDelegate(PveEventDelegate);
        m_SevenDayBtn.AddClickDelegate(SevenDayDelegate);
        m_ActivityBtn.AddClickDelegate(ActivityDelegate);
    }
    
    void InitShowFiveBattle()
    {
        // Shown only when the data flag is set, the level reaches the limit, and the current time
        // lies inside the inclusive window from ParzeStartTime to ParzeOverTime.
        if (Panel_HomeFivebattle.GetDataFlag && PlayerInfomation.Instance.Level >= GameEnum.FiveBattleLimit 
            && SyncTime.GetSystemTimeLong() >= PlayerInfomation.Instance.ParzeStartTime
            && SyncTime.GetSystemTimeLong() <= PlayerInfomation.Instance.ParzeOverTime)
        {
            m_FiveBattleBtn.gameObject.SetActive(true);
        }
        else
        {
            m_FiveBattleBtn.gameObject.SetActive(false);
        }
    }

    void InitShowPve()
    {
        if (PlayerInfomation.Instance.PveActivityRelate != null)
        {
            // A value of 1 shows the button at once; 0 shows it only while now is between
            // EventEndTime and PointEndTime inclusive; other values hide it.
            if (PlayerInfomation.Instance.PveEventIsEvent == 1) //优先显示当前PVE玩法
            {
                m_PveEventBtn.gameObject.SetActive(true);
                LoadPVe();
            }
            else if (PlayerInfomation.Instance.PveEventIsEvent == 0 && PlayerInfomation.Instance.PointEndTime >= SyncTime.GetSystemTimeLong()
                && SyncTime.GetSystemTimeLong() >= PlayerInfomation.Instance.EventEndTime)//优先显示下期预告
            {
                m_PveEventBtn.gameObject.SetActive(true);
                LoadPVe();
            }
            else
            {
                m_PveEventBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            m_PveEventBtn.gameObject.SetActive(false);
        }
    }

    void ResetPosition()
    {
        m_Grid.Reposition();
    }
    void ShowVfxPve()
    {
        VfxPveObj.SetActive(FlagPveEvent);
    }
    /// <summary>
    /// True only with activity data present and the current time inside the inclusive window from
    /// DoubleBeginTime to DoubleEndTime.
    /// </summary>
    bool GetStatePve()
    {
        if (PlayerInfomation.Instance.PveActivityRelate == null)
        {
            return false;
        }
        if (PlayerInfomation.Instance.DoubleEndTime >= SyncTime.GetSystemTimeLong()
            && PlayerInfomation.Instance.DoubleBeginTime <= SyncTime.GetSystemTimeLong())
        {
            return true;
        }
        return false;
    }

    void InitSevenDay()
    {
        // Defaults to visible, then each branch below sets the final state; null data or curDay 0
        // hide it.
        m_SevenDayBtn.gameObject.SetActive(true);
        if (PlayerInfomation.Instance.sSevenDaysData == null)
        {
            m_SevenDayBtn.gameObject.SetActive(false);
        }
        else if (PlayerInfomation.Instance.sSevenDaysData != null && PlayerInfomation.Instance.sSevenDaysData.curDay == 0)
        {
            m_SevenDayBtn.gameObject.SetActive(false);
        }
        else if (PlayerInfomation.Instance.sSevenDaysData != null && PlayerInfomation.Instance.sSevenDaysData.curDay != 0)
        {
            {
                long tCurTime = SyncTime.GetSystemTimeLong() - PlayerInfomation.Instance.sSevenDaysData.startTime;
                // 604800 plus 172800 gives 777600 units after startTime (nine days if times are
                // seconds); strictly beyond that the button hides.
                long tFirstTime = 7 * 24 * 3600;
                long tNextTime = 2 * 24 * 3600;
                if (tCurTime > tFirstTime + tNextTime)
                {
                    m_SevenDayBtn.gameObject.SetActive(false);
                }
                else
                {
                    m_SevenDayBtn.gameObject.SetActive(true);
                }
            }
        }
        // The icon is recomputed even when the button has just been hidden.
        InitSeventIcon();
    }

    /// <summary>
    /// Scans days 1 to curDay and stops at the first day where any of the five reward checks is
    /// true, which lights the icon; null data or curDay 0 leave it off.
    /// </summary>
    void InitSeventIcon()
    {
        bool tFlag = false;
        if (PlayerInfomation.Instance.sSevenDaysData != null)
        {
            for (int i = 1; i <= PlayerInfomation.Instance.sSevenDaysData.curDay; i++)
            {
                if (PlayerInfoDataTool.InitDayRewardIconSingleType_EveryDay(i))
                {
                    tFlag = true;
                    break;
                }
                if (PlayerInfoDataTool.InitDayRewardIconSingleType_Rechange(i))
                {
                    tFlag = true;
                    break;
                }
                if (PlayerInfoDataTool.InitDayRewardIconSingleType_SpecialMission(i, 0))
                {
                    tFlag = true;
                    break;
                }
                if (PlayerInfoDataTool.InitDayRewardIconSingleType_SpecialMission(i, 1))
                {
                    tFlag = true;
                    break;
                }
                if (PlayerInfoDataTool.InitDayRewardIconSingleType_HalfPrice(i))
                {
                    tFlag = true;
                    break;
                }
            }
        }
        m_SevenDayIcon.gameObject.SetActive(tFlag);
    }

    /// <summary>
    /// Leaves the label unchanged when the label or the data is missing, or when curDay is 0.
    /// </summary>
    void UpdateLeftSevenDay()
    {
        if (m_LeftSevenDay != null && PlayerInfomation.Instance.sSevenDaysData != null
                && PlayerInfomation.Instance.sSevenDaysData.curDay != 0)
        {
            long tFirstTime = 7 * 24 * 3600;
            long tNextTime = 2 * 24 * 3600;
            // Time past the first seven days, negative before then. The label stays empty until
            // the last two days, when it shows the time left until startTime plus nine days.
            long tTiem = SyncTime.GetSystemTimeLong() - PlayerInfomation.Instance.sSevenDaysData.startTime - tFirstTime;
            if (tTiem >= 0)
            {
                m_LeftSevenDay.text = PlayerInfoDataTool.LeftTime03(PlayerInfomation.Instance.sSevenDaysData.startTime + tFirstTime + tNextTime);
            }
            else
            { 
                m_LeftSevenDay.text = string.Empty;
            }
        }
    }
    void Fight5Delegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn("FiveBattleHome_Panel");
    }

    void PveEventDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("PveEvent_Dlg");
    }

    void SevenDayDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.BringIn("NewPlayerSupport_Panel");
    }

    void ActivityDelegate(GameObject obj)
    { 
        PanelManagerCtrl.ShowDialog("Activity_Dlg");
    }

    /// <summary>
    /// The flag is ignored; the conditions are re-read from the shared player data.
    /// </summary>
    void onFight5(bool flag)
    {
        InitShowFiveBattle();
        ResetPosition();
    }

    void onUpdate_PVEActivity()
    {
        InitShowPve();
        ResetPosition();
    }

    void onUpdateSevenDaysData()
    {
        InitSevenDay();
        ResetPosition();
    }
}
