/*
 * Shows one guild daily event row, which is a box, an expedition or a boss, chosen by m_Index from
 * DataManager.Instance.GuildDailyEventData. Set stores the index and fills the title and
 * requirement labels. It then uses the event id to decide which object group is visible, and sets
 * that group's buttons from GetlivenessState. GetlivenessState compares the clan's DailyLiveness
 * with the event's NeedPoints and checks PlayerInfomation.GuildDailyStatus. The click handlers
 * registered in Start show the wait indicator and send a server request, and several first write
 * the row's index into static fields. UpdateState and UpdateGuildBossStaet refresh buttons later
 * without touching the labels.
 */
using UnityEngine;
using System.Collections.Generic;
using DataCenter;

public class LivenessInfoItem : MonoBehaviour
{
    [SerializeField]
    private GameObject mObj1; //boss
    [SerializeField]
    private XUIButton m_BossGoBtn;
    /// <summary>
    /// Alternate boss button, shown instead of m_BossGoBtn and the reset button when the liveness
    /// state is 0. Its click also sets GuildBossLookFlag before requesting boss data.
    /// </summary>
    [SerializeField]
    private XUIButton m_BossGoBtn01;
    [SerializeField]
    private XUIButton m_BossResetBtn;
    [SerializeField]
    private GameObject mObj2; //box
    [SerializeField]
    private GameObject mObj2_ReceivedObj;
    [SerializeField]
    private XUIButton mObj2_ReceiveBtn;
    [SerializeField]
    private GameObject mObj3; //Expedition
    [SerializeField]
    private XUIButton m_ExpeditionGoBtn;
    [SerializeField]
    private XUIButton m_ExpeditionGoBtn01;
    [SerializeField]
    private GameObject mObj4;
    [SerializeField]
    private NGUILabel m_TitleLab;
    [SerializeField]
    private NGUILabel m_GuildLivenessInfo;
    [SerializeField]
    private GameObject m_ICon;
    /// <summary>
    /// Key into both DataManager.Instance.GuildDailyEventData and
    /// PlayerInfomation.Instance.GuildDailyStatus, assigned through Set.
    /// </summary>
    public int m_Index;

    /// <summary>
    /// Static, so it is shared by every row: it holds the index of the row whose receive button was
    /// clicked last.
    /// </summary>
    public static int sBoxIndex = 0;

	// Use this for initialization
	void Start ()
    {
        Init();
	}

    void OnDestroy()
    {
        
    }

    void Init()
    {
        // Registers the click handlers once per component, from Start; binding to data happens
        // separately in Set.
        m_BossGoBtn.AddClickDelegate(SelectBossDelegate);
        m_BossResetBtn.AddClickDelegate(ResetDelegate);
        m_BossGoBtn01.AddClickDelegate(SelectBoss01Delegate);

        mObj2_ReceiveBtn.AddClickDelegate(ReceiveDelegate);

        m_ExpeditionGoBtn.AddClickDelegate(SelectExpeditionDelegate);
        m_ExpeditionGoBtn01.AddClickDelegate(SelectExpedition01Delegate);
    }

    void InitInfo()
    {
        // Labels are cleared first so that a row whose index has no event data shows blank text
        // instead of text left from an earlier Set.
        m_GuildLivenessInfo.text = string.Empty;
        m_TitleLab.text = string.Empty;

        if(!DataManager.Instance.GuildDailyEventData.ContainsKey(m_Index))
        {
            return;
        }
        InitState();
    }

    void InitState()
    {
        // Reached only after InitInfo has confirmed that the key exists.
        GuildDailyEventData tData = DataManager.Instance.GuildDailyEventData[m_Index];
        int tEventID = tData.EventId;
        // Each event id picks a pair of localization keys, and the requirement text is formatted
        // with NeedPoints; with NeedPoints 300, the {0} in the format becomes 300. Any other id
        // leaves both labels blank, and InitObjState then changes nothing.
        if (tEventID == 1)
        {
            m_TitleLab.text = StringLoc.Loc("UI_GuildDaily_Type_Box");
            m_GuildLivenessInfo.text = string.Format(StringLoc.Loc("UI_GuildDailyOpenBox"),tData.NeedPoints());
        }
        else if (tEventID == 2)
        {
            m_TitleLab.text = StringLoc.Loc("UI_GuildDaily_Type_Expedition");
            m_GuildLivenessInfo.text = string.Format(StringLoc.Loc("UI_GuildDailyOpenExpedition"), tData.NeedPoints());//达到活跃度即可开启该远征;
        }
        else if (tEventID == 3)
        {
            m_TitleLab.text = StringLoc.Loc("UI_GuildDaily_Type_Boss");
            m_GuildLivenessInfo.text = string.Format(StringLoc.Loc("UI_GuildDailyOpenBoss"), tData.NeedPoints());//达到活跃度且在会长开启之后即可挑战BOSS;
        }
        InitObjState(tEventID);
    }


    /// <summary>
    /// Each handled type shows one of mObj1, mObj2 or mObj3 and hides mObj4. It also hides the
    /// alternate Go button that belongs to another group, then passes GetlivenessState to that
    /// group's setup method.
    /// </summary>
    void InitObjState(int _Type)
    {
        if(_Type == 1)
        {
            mObj1.SetActive(false);
            mObj2.SetActive(true);
            mObj3.SetActive(false);
            mObj4.SetActive(false);

            m_ExpeditionGoBtn01.gameObject.SetActive(false);
            m_BossGoBtn01.gameObject.SetActive(false);
            InitBox(GetlivenessState());
        }
        else if (_Type == 3)
        {            
            mObj1.SetActive(true);
            mObj2.SetActive(false);
            mObj3.SetActive(false);
            mObj4.SetActive(false);

            m_ExpeditionGoBtn01.gameObject.SetActive(false);

            InitBossState(GetlivenessState());

        }
        else if (_Type == 2)
        {
            mObj1.SetActive(false);
            mObj2.SetActive(false);
            mObj3.SetActive(true);
            mObj4.SetActive(false);

            m_BossGoBtn01.gameObject.SetActive(false);

            InitExpeditionState(GetlivenessState());
        }
    }


    /// <summary>
    /// State 0 (liveness below NeedPoints) shows only the alternate button, while states 1 and 2
    /// show the Go and reset buttons. Any other value leaves the buttons as they were.
    /// </summary>
    void InitBossState(int _State)
    {
        if (_State == 0)
        {
            m_BossGoBtn.gameObject.SetActive(false);
            m_BossResetBtn.gameObject.SetActive(false);
            m_BossGoBtn01.gameObject.SetActive(true);
        }
        else if (_State == 1)
        {
            m_BossGoBtn.gameObject.SetActive(true);
            m_BossResetBtn.gameObject.SetActive(true);
            m_BossGoBtn01.gameObject.SetActive(false);
        }
        else if (_State == 2)
        {
            m_BossGoBtn.gameObject.SetActive(true);
            m_BossResetBtn.gameObject.SetActive(true);
            m_BossGoBtn01.gameObject.SetActive(false);
        }

        // This runs after the state branches, so it overrides them: for a clan job at or below
        // RaceJOB_VICECHAIRMAN the reset button is hidden whatever the state. A player with no
        // Clan keeps the state's choice.
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MyJob <= (int)RaceJOB.RaceJOB_VICECHAIRMAN)
        {
            m_BossResetBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// States 1 and 2 give the same result; only state 0 swaps in the alternate button.
    /// </summary>
    void InitExpeditionState(int _State)
    {
        if(_State == 0)
        {
            m_ExpeditionGoBtn01.gameObject.SetActive(true);
            m_ExpeditionGoBtn.gameObject.SetActive(false);
        }
        else if(_State == 1)
        {
            m_ExpeditionGoBtn01.gameObject.SetActive(false);
            m_ExpeditionGoBtn.gameObject.SetActive(true);
        }
        else if (_State == 2)
        {
            m_ExpeditionGoBtn01.gameObject.SetActive(false);
            m_ExpeditionGoBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// State 0 shows the receive button but disabled, state 1 enables it, and state 2 (status 1 in
    /// GuildDailyStatus) replaces it with the received marker.
    /// </summary>
    void InitBox(int _State)
    {
        if (_State == 0)
        {
            mObj2_ReceiveBtn.gameObject.SetActive(true);
            mObj2_ReceiveBtn.isEnabled = false;
            mObj2_ReceivedObj.SetActive(false);
        }
        else if(_State == 1)
        {
            mObj2_ReceiveBtn.gameObject.SetActive(true);
            mObj2_ReceiveBtn.isEnabled = true;
            mObj2_ReceivedObj.SetActive(false);
        }
        else if (_State == 2)
        {
            mObj2_ReceiveBtn.gameObject.SetActive(false);
            mObj2_ReceivedObj.SetActive(true);
        }
    }

    /// <summary>
    /// Requests boss data without storing the row index.
    /// </summary>
    public void SelectBossDelegate(GameObject _obj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildBoss());
    }

    void SelectBoss01Delegate(GameObject _obj)
    {
        PanelManagerCtrl.ShowWait();
        // Sends the same request as SelectBossDelegate but sets GuildBossLookFlag first.
        Panel_GuildLivenessDetailInfo.GuildBossLookFlag = true;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildBoss());
    }

    public void ResetDelegate(GameObject _obj)
    {
        // The Panel_SelectBoss component is looked up after the dialog is shown, then
        // UpdateMoney(1) is called on it.
        PanelManagerCtrl.ShowDialog("SelectBoss_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SelectBoss>("SelectBoss_Dlg").UpdateMoney(1);
    }

    void ReceiveDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.ShowWait();
        // Records this row in both the shared static and the detail panel's GuildEventIndex before
        // the box data request; SaveOldCard runs after the request is sent.
        sBoxIndex = m_Index;
        Panel_GuildLivenessDetailInfo.GuildEventIndex = sBoxIndex;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestShopBoxData());
        PlayerInfoDataTool.SaveOldCard();
    }

    void SelectExpeditionDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.ShowWait();
        // Both expedition buttons act the same way: they store the index, then request expedition
        // data.
        Panel_GuildLivenessDetailInfo.GuildEventIndex = m_Index;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildExpeditionReq());
    }

    void SelectExpedition01Delegate(GameObject _Obj)
    {
        PanelManagerCtrl.ShowWait();
        Panel_GuildLivenessDetailInfo.GuildEventIndex = m_Index;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildExpeditionReq());
    }



    /// <summary>
    /// 更新行会Boss按钮控制
    /// </summary>
    public void UpdateGuildBossStaet(bool _flag)
    {
        // Expects m_Index to be a key in GuildDailyEventData; unlike InitInfo, it does not check
        // first. Only boss rows (id 3) change. True always enables Go, false disables it only for
        // a job at or below RaceJOB_VICECHAIRMAN, and otherwise Go keeps its current state.
        GuildDailyEventData tData = DataManager.Instance.GuildDailyEventData[m_Index];
        int tEventID = tData.EventId;
        if (tEventID == 3)
        {
            if (_flag)
            {
                m_BossGoBtn.isEnabled = true;
            }
            else if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MyJob <= (int)RaceJOB.RaceJOB_VICECHAIRMAN)
            {
                m_BossGoBtn.isEnabled = false;
            }
        }
    }

    /// <summary>
    /// Binding entry point: store the index, fill the labels and groups, then set the badge.
    /// </summary>
    public void Set(int _Index)
    {
        m_Index = _Index;
        InitInfo();

        InitICon();
    }

    public int GetlivenessState()
    {
        // Returns 2 when GuildDailyStatus holds 1 for this index. Otherwise it returns 1 when
        // DailyLiveness reaches NeedPoints and 0 when it does not: liveness 250 against NeedPoints
        // 300 gives 0, and 300 gives 1. An index missing from the event data also gives 0.
        int State = 0; //0最灰色 1 亮 2 已领取
        // Clan is read before any check, so a clan must be loaded even for rows that are already
        // claimed.
        long LivenessNum = PlayerInfomation.Instance.Clan.DailyLiveness;

        if (PlayerInfomation.Instance.GuildDailyStatus.ContainsKey(m_Index) && PlayerInfomation.Instance.GuildDailyStatus[m_Index] == 1)
        {
            return 2;
        }

        if (DataManager.Instance.GuildDailyEventData.ContainsKey(m_Index))
        {
            bool tFlag = LivenessNum >= DataManager.Instance.GuildDailyEventData[m_Index].NeedPoints();

            if (!tFlag)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        return State;
    }


    /// <summary>
    /// Re-runs only the visibility and button setup; the labels keep what Set wrote.
    /// </summary>
    public void UpdateState()
    {
        GuildDailyEventData tData = DataManager.Instance.GuildDailyEventData[m_Index];
        int tEventID = tData.EventId;
        InitObjState(tEventID);
    }


    public void InitICon()
    {
        // Box rows always hide the badge, and expedition and boss rows show it when their own
        // check returns true.
        if(m_ICon == null || !DataManager.Instance.GuildDailyEventData.ContainsKey(m_Index))
        {
            return;
        }
        GuildDailyEventData tData = DataManager.Instance.GuildDailyEventData[m_Index];
        int tEventID = tData.EventId;

        if (tEventID == 1)
        {
            m_ICon.SetActive(false);
        }
        else if (tEventID == 2)
        {
            m_ICon.SetActive(GetLivenessStateForExpedition());
        }
        else if (tEventID == 3)
        {
            m_ICon.SetActive(GetLivenessStateForBoss());
        }
    }

    /// <summary>
    /// Scans guildExpeditionMap for tasks whose star equals this event's PropID. The first such
    /// task counts if it has no timeout and passes IsAddUnFinishedMyGuildExpedition, or if its
    /// timeout plus 10 is below SyncTime.GetSystemTimeLong. For example, timeout 1000 counts at
    /// time 1011 but not at 1010.
    /// </summary>
    public bool GetLivenessStateForExpedition()
    {
        bool flag = false; //0最灰色 1 亮
        if (PlayerInfomation.Instance.guildExpeditionMap != null && DataManager.Instance.GuildDailyEventData.ContainsKey(m_Index))
        {
            GuildDailyEventData tGuildDailyEventData = DataManager.Instance.GuildDailyEventData[m_Index];
            foreach (KeyValuePair<long, SGuildExpeditionTask> pair in PlayerInfomation.Instance.guildExpeditionMap)
            {
                SGuildExpeditionTask pGuildExpeditionTask = pair.Value;
                if (tGuildDailyEventData.PropID == pGuildExpeditionTask.star)
                {
                    if (pGuildExpeditionTask.timeout == 0 && Panel_GuildExpedition.IsAddUnFinishedMyGuildExpedition(pGuildExpeditionTask))
                    {
                        flag = true;
                        break;
                    }
                    else if (pGuildExpeditionTask.timeout != 0 && pGuildExpeditionTask.timeout + 10 < SyncTime.GetSystemTimeLong())
                    {
                        flag = true;
                        break;
                    }
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Depends only on whether Panel_GuildBossInfo.GuildBossInfo is set, so every boss row gets the
    /// same answer.
    /// </summary>
    public static bool GetLivenessStateForBoss()
    {
        bool flag = false;
        if (Panel_GuildBossInfo.GuildBossInfo != null)
        {
            flag = true;
        }
        return flag;
    }
}
