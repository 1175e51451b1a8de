/*
 * Runs the guild furnace screen, with three tabs for decomposing equipment, forging equipment and
 * forging jobs in progress, plus an expedition-energy gauge and the furnace upgrade controls.
 * Start sends a request for the in-progress list, binds the buttons, tabs and scroll bar, and
 * subscribes to MenuObject events that deliver server replies. It then builds every view from
 * PlayerInfomation's cached clan furnace data and DataManager.FurnaceLevelData. Update
 * recalculates the upgrade countdown and the energy refill countdown on every frame. Most reply
 * handlers either rebuild a list or send another request, and a wait indicator is shown before
 * each request goes out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 熔炉系统
/// 2015.5.18
/// </summary>


public class Panel_SmeltingFurnace : MonoBehaviour 
{
    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private NGUILabel m_FurnanceLevel;//熔炉等级

    [SerializeField]
    private NGUILabel m_FurnanceCD;//冷却时间

    [SerializeField]
    private XUIButton m_FurnanceUpgradeBtn; //熔炉升级

    [SerializeField]
    private XUIButton m_FurnanceUpgradeMaxBtn;//满等级熔炉

    /// <summary>
    /// Root of the upgrade countdown display. InitUpTime shows it only while a next level exists
    /// and its countdown has not yet run out.
    /// </summary>
    [SerializeField]
    private GameObject m_FurnanceUpObj;

    [SerializeField]
    private XUIButton m_FurnanceCDBtn;//cd秒冷却

    /// <summary>
    /// Index 0 drives the decompose panel, 1 the forge panel and 2 the in-progress panel, so the
    /// array needs at least three entries.
    /// </summary>
    [SerializeField]
    private NGUICheckbox[] m_Tabs;

    [SerializeField]  
    private NGUISlider m_PowerSlider;//探险能量

    [SerializeField]
    private XUIButton m_PowerDetailBtn;//探险能量详细恢复信息

    #region 熔炉分解
    [SerializeField]
    private GameObject m_DecomposeObj;

    [SerializeField]
    private NGUITable m_DecomposeTable;

    [SerializeField]
    private NGUIGrid m_DecomposeGrid01;

    [SerializeField]
    private NGUIGrid m_DecomposeGrid02;

    [SerializeField]
    private GameObject m_DecomposeItemPrefab;

    [SerializeField]
    private NGUIDraggablePanel m_DecomposeDragPanel;

    /// <summary>
    /// InitFurnanceUpgradeMaterial fills entries 0, 1 and 2, so the list needs at least three
    /// items.
    /// </summary>
    [SerializeField]
    private List<GuildFurnanceMaterialItem> m_MaterialList;

    /// <summary>
    /// Items for unlocked equipment that the player owns at least one piece of. They sit under
    /// m_DecomposeGrid01. InitDecompose rebuilds the list and OnEquipSplitResult removes entries
    /// whose count reaches zero.
    /// </summary>
    private List<FurnanceEquipmentItem> m_ListDecompose01 = new List<FurnanceEquipmentItem>();

    /// <summary>
    /// Items for the equipment that the next furnace level unlocks, shown in their locked state
    /// under m_DecomposeGrid02.
    /// </summary>
    private List<FurnanceEquipmentItem> m_ListDecompose02 = new List<FurnanceEquipmentItem>();
    #endregion

    #region 熔炉打造
    [SerializeField]
    private GameObject m_ComposeObj;

    [SerializeField]
    private NGUITable m_ComposeTable;

    [SerializeField]
    private NGUIGrid m_ComposeGrid01;
    
    [SerializeField]
    private NGUIGrid m_ComposeGrid02;

    [SerializeField]
    private NGUIDraggablePanel m_ComposeDragPanel;

    /// <summary>
    /// Every equipment ID unlocked at the current level or below, placed under m_ComposeGrid01.
    /// Ownership is not checked here.
    /// </summary>
    private List<FurnanceEquipmentItem> m_ListCompose01 = new List<FurnanceEquipmentItem>();
    
    /// <summary>
    /// Forge items that the next furnace level unlocks, shown locked under m_ComposeGrid02.
    /// </summary>
    private List<FurnanceEquipmentItem> m_ListCompose02 = new List<FurnanceEquipmentItem>();

    #endregion

    #region 熔炉打造中
    [SerializeField]
    private GameObject m_ComposeOnGoingObj;

    [SerializeField]
    private NGUIGrid m_ComposeOnGoingGrid02;
    [SerializeField]
    private NGUIDraggablePanel m_ComposeOnGoingDragPanel;

    /// <summary>
    /// In-progress job entries. The equipment-list reply rebuilds the list in full,
    /// OngetFurnanceEquipResult removes collected jobs, and onChange walks it whenever the scroll
    /// bar moves.
    /// </summary>
    private List<FurnanceOnGoingComposeItem> m_ListComposeOngoing = new List<FurnanceOnGoingComposeItem>();

    /// <summary>
    /// Prefab for in-progress entries. It must carry FurnanceOnGoingComposeItem and
    /// NGUIDragPanelContents, and it has an NGUIPanel that is stripped after instantiation.
    /// </summary>
    [SerializeField]
    private GameObject m_PrefabItem;
    #endregion

    #region 探险能量详细

    [SerializeField]
    private GameObject m_PowerDetailObj;

    [SerializeField]
    private NGUILabel m_CurrentEnergy; //当前体力

    [SerializeField]
    private NGUILabel m_RestoreText;//几分钟回复一次

    [SerializeField]
    private NGUILabel m_TimeRecoveryfull;//回复到满级时间
    #endregion

    #region 未建设 已满级

    [SerializeField]
    private GameObject m_TipObj01;//初始tip

    [SerializeField]
    private GameObject m_InfoPanel01;//提示分解tip TABinfo

    [SerializeField]
    private GameObject m_MaxLevelObj01;//提示已满级无熔炉分解tip

    [SerializeField]
    private GameObject m_TipObj02;//初始tip

    [SerializeField]
    private GameObject m_InfoPanel02;//提示分解tip TABinfo

    [SerializeField]
    private GameObject m_MaxLevelObj02;//提示已满级tip
    #endregion

    /// <summary>
    /// Reference transform and the two Y bounds that onChange passes to each in-progress item's
    /// TestPosition.
    /// </summary>
    [SerializeField]
    private Transform m_TransPosition;

    [SerializeField]
    private float m_TranUpY;

    [SerializeField]
    private float m_TranDownY;

    [SerializeField]
    private NGUIScrollBar m_ScrollBar;

    [SerializeField]
    private GameObject m_RedObj;//小红点

    [SerializeField]
    private NGUILabel m_GuildFurnaceNum;//熔炉已打造件数
    
    /// <summary>
    /// Number of in-progress jobs. The list reply sets it to the entry count and each collected job
    /// lowers it by one. On_GuildFurnanceItemCount uses it to drive the red dot.
    /// </summary>
    private int m_FurnaceOnGoingNum;

    /// <summary>
    /// Reference time for the energy refill countdown. It is taken from SyncTime at Start and taken
    /// again each time the energy value is updated.
    /// </summary>
    private long m_PowerStartBeginTime;//Excel体力恢复时间
	// Use this for initialization
	void Start () 
    {
        // Taken first so that the refill countdown measures from the moment the panel opened.
        m_PowerStartBeginTime = SyncTime.GetSystemTimeLong();
        // The reply arrives through onrequestMyFurnanceEquipListResult, which is subscribed
        // further down in this method.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyFurnanceEquipList());
        PanelManagerCtrl.ShowWait();
        //界面绑定
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        m_FurnanceUpgradeBtn.AddClickDelegate(FurnanceUpgradeBtnDelegate);
        m_FurnanceCDBtn.AddClickDelegate(FurnanceCDBtnDelegate);
        m_PowerDetailBtn.AddPressDelegate(PowerDetailBtnDelegate);
        // Each tab handler receives the checkbox state and shows or moves away its own panel.
        m_Tabs[0].onStateChange += tabFurnanceDecomeposeDelegate;
        m_Tabs[1].onStateChange += tabFurnanceComeposeDelegate;
        m_Tabs[2].onStateChange += tabFurnanceComeposeOngoingDelegate;
        //事件绑定
        MenuObject.Instance.onfurnanceLevelUpSuccNotify += OnfurnanceLevelUpSuccNotify;
        MenuObject.Instance.onfurnanceLevelUpResult += OnfurnanceLevelUpResult;
        MenuObject.Instance.onsubtractFurnanceLevelupTimeResult += OnsubtractFurnanceLevelupTimeResult;

        MenuObject.Instance.onEquipComposeResult += OnEquipComposeResult;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        MenuObject.Instance.onEquipSplitResult += OnEquipSplitResult;
        MenuObject.Instance.onsubtractEquipComposeTimeResult += OnsubtractEquipComposeTimeResult;
        MenuObject.Instance.onfurnanceEquipSuccNotify += OnfurnanceEquipSuccNotify;
        MenuObject.Instance.onrequestMyFurnanceEquipListResult += OnrequestMyFurnanceEquipListResult;
        MenuObject.Instance.onClanQuit += OnClanQuit;
        MenuObject.Instance.ongetFurnanceEquipResult += OngetFurnanceEquipResult;
        MenuObject.Instance.onUpdateExpedtionEnergy += OnUpdateExpedtionEnergy;
        MenuObject.Instance.ongetFurnanceRelateInfoResult += OngetFurnanceRelateInfoResult;

        // Lets in-progress items react to scrolling. This handler is not removed in OnDestroy.
        m_ScrollBar.onChange += onChange;
        // Runs after all bindings, so the views are first built from the data already cached in
        // PlayerInfomation.
        Init();
        // The hardware back key takes the same path as the back button, through IBackBtnDelegate.
        InputManager.Instance.Register(IBackBtnDelegate);
	}

    void Update()
    {
        // Both countdowns are recalculated on every frame from the synced clock. There is no
        // separate timer.
        InitUpTime();
        OnUpdatePowerTime();
    }
	
    void OnDestroy()
    {
        // Undoes the MenuObject subscriptions and the back-key registration made in Start.
        MenuObject.Instance.onfurnanceLevelUpSuccNotify -= OnfurnanceLevelUpSuccNotify;
        MenuObject.Instance.onfurnanceLevelUpResult -= OnfurnanceLevelUpResult;
        MenuObject.Instance.onsubtractFurnanceLevelupTimeResult -= OnsubtractFurnanceLevelupTimeResult;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.onEquipComposeResult -= OnEquipComposeResult;
        MenuObject.Instance.onEquipSplitResult -= OnEquipSplitResult;
        MenuObject.Instance.onsubtractEquipComposeTimeResult -= OnsubtractEquipComposeTimeResult;
        MenuObject.Instance.onfurnanceEquipSuccNotify -= OnfurnanceEquipSuccNotify;
        MenuObject.Instance.onrequestMyFurnanceEquipListResult -= OnrequestMyFurnanceEquipListResult;
        MenuObject.Instance.ongetFurnanceEquipResult -= OngetFurnanceEquipResult;
        MenuObject.Instance.onClanQuit -= OnClanQuit;
        MenuObject.Instance.onUpdateExpedtionEnergy -= OnUpdateExpedtionEnergy;
        MenuObject.Instance.ongetFurnanceRelateInfoResult -= OngetFurnanceRelateInfoResult;
        InputManager.Instance.UnRegister(IBackBtnDelegate);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Sets the level label and the tip or info panels first, then rebuilds both tab lists, the
        // material counts and the energy gauge.
        InitInfo();
        InitDecompose();
        InitCompose();
        InitFurnanceUpgradeMaterial();
        InitPower();
        // Converts the generation interval from seconds to minutes, so for example 300 is shown as
        // "5 min".
        m_RestoreText.text = string.Format("{0} min",GameEnum.EnergyGenerateTime/60);
    }

    /// <summary>
    /// 初始化界面信息
    /// </summary>
    private void InitInfo()
    {
        
        // A furnace level of 0 means the furnace has not been built yet.
        m_FurnanceLevel.text = string.Format(StringLoc.Loc("fSmeltingfurnaceLevel"), PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level);
        //熔炉等级为0，代表熔炉未建设
        if(PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level == 0)
        {
            // Panels are swapped by position rather than by activation. The initial tips sit at
            // the origin and the info panels move to large offsets, and the else branch reverses
            // this.
            m_TipObj01.transform.localPosition = new Vector3(0, 0, 0);
            m_TipObj02.transform.localPosition = new Vector3(0, 0, 0);
            m_InfoPanel01.transform.localPosition = new Vector3(6000, 6000, 0);
            m_InfoPanel02.transform.localPosition = new Vector3(9000, 9000, 0);
        }
        else
        {
            m_TipObj01.transform.localPosition = new Vector3(6000, 6000, 0);
            m_TipObj02.transform.localPosition = new Vector3(9000, 9000, 0);
            m_InfoPanel01.transform.localPosition = new Vector3(0, 0, 0);
            m_InfoPanel02.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// 探险能力初始化
    /// </summary>
    private void InitPower()
    {
        // The float casts avoid integer division. With 30 energy out of a maximum of 120, the
        // slider shows 0.25.
        m_PowerSlider.sliderValue = (float)PlayerInfomation.Instance.GuildExpeditionEnergy / (float)GameEnum.MaxRecoverEnergy;
        m_CurrentEnergy.text = string.Format("{0}/{1}", PlayerInfomation.Instance.GuildExpeditionEnergy, GameEnum.MaxRecoverEnergy);
    }

    /// <summary>
    /// 探险能力恢复时间
    /// </summary>
    private void OnUpdatePowerTime()
    {
        // Missing energy, floored at zero. If energy is above the maximum, leftNum is 0.
        int leftNum = GameEnum.MaxRecoverEnergy - PlayerInfomation.Instance.GuildExpeditionEnergy > 0 ? GameEnum.MaxRecoverEnergy - PlayerInfomation.Instance.GuildExpeditionEnergy : 0;
        // The target time is m_PowerStartBeginTime plus one generation interval for each missing
        // point. For example, 3 missing points at a 300-second interval put the target 900 after
        // the reference time.
        TimeSpan  fullTime = SyncTime.GetLeftTime(leftNum * (long)GameEnum.EnergyGenerateTime + m_PowerStartBeginTime);

        // A zero or negative span means the gauge is full, and it is shown as 00:00:00.
        if (fullTime.TotalSeconds <= 0)
        {
            //能量全满
            m_TimeRecoveryfull.text = string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0);
        }
        else
        {
            // Spans longer than one day use the localized format with days, hours and minutes.
            if (fullTime.TotalDays > 1)
            {
                m_TimeRecoveryfull.text = string.Format(StringLoc.Loc("fSmeltingfurnaceLevelUpTime2"), (int)fullTime.TotalDays, fullTime.Hours, fullTime.Minutes);
            }
            else
            {
                if (fullTime.TotalHours > 1)
                {
                    // Otherwise the span is shown as hh:mm:ss from whole total hours. For example,
                    // 1 h 5 m 9 s becomes 01:05:09.
                    m_TimeRecoveryfull.text = string.Format("{0:00}:{1:00}:{2:00}", (int)fullTime.TotalHours, fullTime.Minutes, fullTime.Seconds);
                }
                else
                {
                    m_TimeRecoveryfull.text = string.Format("{0:00}:{1:00}:{2:00}", (int)fullTime.TotalHours, fullTime.Minutes, fullTime.Seconds);
                }
            }
        }
    }
    /// <summary>
    /// 探险能力倒满回调
    /// </summary>
    private void OnUpdateExpedtionEnergy()
    {
        // Refreshes the gauge, then restarts the countdown reference from the current synced time.
        InitPower();
        m_PowerStartBeginTime = SyncTime.GetSystemTimeLong();
    }
    #region 界面回调
    /// <summary>
    /// 分解界面回调
    /// </summary>
    /// <param name="val"></param>
    private void tabFurnanceDecomeposeDelegate(bool val)
    {
        if (val == true)
        {
            m_DecomposeObj.transform.localPosition = new Vector3(0, 0, 0);
            // Resets the scroll position each time the tab becomes active. When inactive, the
            // panel is moved to a large Y offset instead of being deactivated.
            m_DecomposeDragPanel.ResetPosition();
        }
        else
        {
            m_DecomposeObj.transform.localPosition = new Vector3(0, -6000, 0);
        }
    }

    /// <summary>
    /// 打造界面回调
    /// </summary>
    /// <param name="val"></param>
    private void tabFurnanceComeposeDelegate(bool val)
    {
        if (val == true)
        {
            m_ComposeObj.transform.localPosition = new Vector3(0, 0, 0);
            // Same show-or-move pattern as the decompose tab, using a positive offset.
            m_ComposeDragPanel.ResetPosition();
        }
        else
        {
            m_ComposeObj.transform.localPosition = new Vector3(0, 6000, 0);
        }
    }
    /// <summary>
    /// 进行中界面回调
    /// </summary>
    /// <param name="val"></param>
    private void tabFurnanceComeposeOngoingDelegate(bool val)
    {
        if (val == true)
        {
            m_ComposeOnGoingObj.transform.localPosition = new Vector3(0, 0, 0);
            // Same pattern for the in-progress tab, with its own offset.
            m_ComposeOnGoingDragPanel.ResetPosition();
        }
        else
        {
            m_ComposeOnGoingObj.transform.localPosition = new Vector3(0, 9000, 0);
        }
    }

    /// <summary>
    /// 返回按钮回调
    /// </summary>
    /// <param name="tObj"></param>
    private void BackBtnDelegate(GameObject tObj)
    {
        // The button and the back key both end up in IBackBtnDelegate.
        IBackBtnDelegate();
    }

    private void IBackBtnDelegate()
    {
        // Returns to the guild home panel.
        PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
    }

    private void FurnanceUpgradeBtnDelegate(GameObject tObj)
    {
        // The reply arrives through onfurnanceLevelUpResult, which then requests the furnace's
        // related info.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.furnanceLevelUp());
        PanelManagerCtrl.ShowWait();
    }

    private void FurnanceCDBtnDelegate(GameObject tObj)
    {
        // Looks up the configuration for the next level, level + 1.
        FurnaceLevelData tFurnaceLevelData = null;
        if(DataManager.Instance.FurnaceLevelData.ContainsKey(PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level+1))
        {
            tFurnaceLevelData = DataManager.Instance.FurnaceLevelData[PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level+1];
        }
        // Passes the remaining upgrade time in minutes: the next level's needTime minus the
        // minutes already bought off with gold. For example, 120 - 30 gives 90.
        PanelManagerCtrl.ShowDialog("SmeltingFurnaceCD_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SmeltingFurnaceCD>("SmeltingFurnaceCD_Dlg").Set(
            Panel_SmeltingFurnaceCD.eSubTimeTYPE.eSubTimeTYPE_FurnanceUpgrade,tFurnaceLevelData.needTime - PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.subMinuteByGold);
    }
    /// <summary>
    /// 探险能量详情回调
    /// </summary>
    /// <param name="tObj"></param>
    /// <param name="tShow"></param>
    private void PowerDetailBtnDelegate(GameObject tObj, bool tShow)
    {
        // Registered as a press delegate, so the detail panel shows while the button is held down
        // and hides when it is released.
        NGUITools.SetActive(m_PowerDetailObj,tShow);
    }
    /// <summary>
    /// 滑动条回调
    /// </summary>
    /// <param name="sb"></param>
    private void onChange(NGUIScrollBar sb)
    {
        // Each in-progress item checks its own position against the reference transform and the
        // two Y bounds whenever the scroll bar changes.
        for(int i = 0; i < m_ListComposeOngoing.Count;i++)
        {
            m_ListComposeOngoing[i].TestPosition(m_TransPosition,m_TranUpY,m_TranDownY);
        }
    }
    #endregion

    private void OnfurnanceLevelUpSuccNotify()
    {
        // Rebuilds the views that depend on the level straight away, then requests both the
        // in-progress list and the related info so the remaining views refresh from their replies.
        InitInfo();
        InitDecompose();
        InitCompose();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyFurnanceEquipList());
        PanelManagerCtrl.ShowWait();

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getFurnanceRelateInfo());
        PanelManagerCtrl.ShowWait();
    }
    /// <summary>
    /// 熔炉升级返回
    /// </summary>
    private void OnfurnanceLevelUpResult()
    {
        // The level-up reply only triggers a related-info request. The material counts refresh
        // when that request's reply arrives.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getFurnanceRelateInfo());
        PanelManagerCtrl.ShowWait();
    }

    /// <summary>
    /// 获得相关材料返回
    /// </summary>
    private void OngetFurnanceRelateInfoResult()
    {
        // Runs after the related-info request returns. At that point PlayerInfomation holds the
        // updated material counts.
        InitFurnanceUpgradeMaterial();
    }
    /// <summary>
    /// 熔炉升级加速返回
    /// </summary>
    private void OnsubtractFurnanceLevelupTimeResult()
    {
        // After a speed-up, the furnace info is requested again so the countdown fields are
        // refreshed.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getFurnanceRelateInfo());
        PanelManagerCtrl.ShowWait();
    }
    /// <summary>
    /// 熔炉合成返回
    /// </summary>
    /// <param name="desEquipID"></param>
    /// <param name="EquipUUID"></param>
    private void OnEquipComposeResult(int desEquipID, long EquipUUID)
    {
        // Rather than changing the lists here, this handler requests the job list and the material
        // info again and lets their replies rebuild the views.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyFurnanceEquipList());
        PanelManagerCtrl.ShowWait();

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getFurnanceRelateInfo());
        PanelManagerCtrl.ShowWait();
    }

    /// <summary>
    /// 熔炉分解返回
    /// </summary>
    /// <param name="bagID"></param>
    /// <param name="slot"></param>
    /// <param name="equipID"></param>
    /// <param name="dstMaterialMap"></param>
    private void OnEquipSplitResult(int bagID, int slot, int equipID, mapIntInt dstMaterialMap)
    {
        // Entries are matched by ID / 100, so IDs 40213 and 40299 both belong to group 402. Set
        // re-reads the item's count, and the entry is removed once that count is zero or less.
        for (int i = 0; i < m_ListDecompose01.Count; i++)
        {
            if (m_ListDecompose01[i].Info.ID / 100 == equipID / 100)
            {
                m_ListDecompose01[i].Set(m_ListDecompose01[i].Info, true, true);
                if (m_ListDecompose01[i].GetNum() <= 0)
                {
                    // Destroy only takes effect at the end of the frame. Detaching the object
                    // first keeps it out of the grid layout that runs right after.
                    m_ListDecompose01[i].gameObject.transform.parent = null;
                    Destroy(m_ListDecompose01[i].gameObject);
                    m_ListDecompose01.RemoveAt(i);
                    // The grid is repositioned before the table so that the table arranges the
                    // grid using its updated size.
                    m_DecomposeGrid01.Reposition();
                    m_DecomposeTable.Reposition();
                }
            	
            }
        }
    }
    /// <summary>
    /// 加速熔炉打造返回
    /// </summary>
    /// <param name="UUID"></param>
    /// <param name="subMinute"></param>
    private void OnsubtractEquipComposeTimeResult(long UUID, int subMinute)
    {
        // Adds the minutes just bought to the job's stored total, for example 10 already saved
        // plus 15 now gives 25. The loop stops at the first job with a matching uuid.
        for (int i = 0; i < m_ListComposeOngoing.Count; i++)
        {
            if (m_ListComposeOngoing[i].Info.uuid == UUID)
            {
                m_ListComposeOngoing[i].Info.subMinute = subMinute + m_ListComposeOngoing[i].Info.subMinute;
                break;
            }
            
        }
    }
    /// <summary>
    /// 熔炉打造成功返回
    /// </summary>
    /// <param name="uuid"></param>
    private void OnfurnanceEquipSuccNotify(long uuid)
    {
        
    }
    /// <summary>
    /// 获得制作中的装备返回
    /// </summary>
    /// <param name="furanceEquipList"></param>
    private void OnrequestMyFurnanceEquipListResult(MapSFurnanceEquipInfo furanceEquipList)
    {
        // The count is taken from the reply before the rebuild so the red dot reflects the
        // server's list.
        m_FurnaceOnGoingNum = furanceEquipList.Count;
        On_GuildFurnanceItemCount();
        // Removes entries from the end backwards so RemoveAt does not shift entries that have not
        // been visited yet.
        for (int i = m_ListComposeOngoing.Count -1;i >=0;i--)
        {
            if (m_ListComposeOngoing[i].gameObject.transform.parent != null)
            {
                m_ListComposeOngoing[i].gameObject.transform.parent = null;
            }
            Destroy(m_ListComposeOngoing[i].gameObject);
            m_ListComposeOngoing.RemoveAt(i);
        }
        // Creates one entry for each job in the reply, in the map's enumeration order.
        foreach (var item in furanceEquipList)
        {

            GameObject goodsObj = Instantiate(m_PrefabItem) as GameObject;
            FurnanceOnGoingComposeItem furnaceItem = goodsObj.GetComponent<FurnanceOnGoingComposeItem>();
            goodsObj.transform.parent = m_ComposeOnGoingGrid02.transform;
            goodsObj.transform.localScale = Vector3.one;
            goodsObj.transform.localPosition = Vector3.zero;
            goodsObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_ComposeOnGoingDragPanel;
            // Removes the prefab's own NGUIPanel so the entry belongs to the enclosing scroll
            // panel.
            Destroy(goodsObj.GetComponent<NGUIPanel>());
            // Names are "Item" followed by the equipment ID, padded to at least three digits. For
            // example, 7 becomes Item007 and 12345 becomes Item12345.
            furnaceItem.name = string.Format("Item{0:000}", item.Value.equipID);
            furnaceItem.Set(item.Value);
            m_ListComposeOngoing.Add(furnaceItem);
        }
        m_ComposeOnGoingGrid02.Reposition();
        // Lays out the new entries and scrolls back to the start.
        m_ComposeOnGoingDragPanel.ResetPosition();
    }
    /// <summary>
    /// 获得制作好的装备
    /// </summary>
    /// <param name="uuid"></param>
    /// <param name="equipID"></param>
    private void OngetFurnanceEquipResult(long uuid, int equipID)
    {
        // Lowers the job count by one for each collected job, without a server round trip.
        m_FurnaceOnGoingNum -= 1;
        On_GuildFurnanceItemCount();
        // Removes every entry that matches both the uuid and the equipment ID.
        for (int i = m_ListComposeOngoing.Count - 1; i >= 0; i--)
        {
            if (m_ListComposeOngoing[i].Info.uuid == uuid && m_ListComposeOngoing[i].Info.equipID == equipID)
            {
                if (m_ListComposeOngoing[i].gameObject.transform.parent != null)
                {
                    m_ListComposeOngoing[i].gameObject.transform.parent = null;
                }
                Destroy(m_ListComposeOngoing[i].gameObject);
                m_ListComposeOngoing.RemoveAt(i);
            }
        }
        m_ComposeOnGoingGrid02.Reposition();


        // Refreshes the decompose entries in the same ID / 100 group so their counts include the
        // collected piece. Nothing is removed in this step.
        for (int i = 0; i < m_ListDecompose01.Count; i++)
        {
            if (m_ListDecompose01[i].Info.ID / 100 == equipID / 100)
            {
                m_ListDecompose01[i].Set(m_ListDecompose01[i].Info, true, true);

            }
        }
    }

    private void OnClanQuit()
    {
        // Hides the wait indicator. If the player no longer has a clan, the panel switches to the
        // empty guild home screen.
        PanelManagerCtrl.HideWait();
        if(PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }

    /// <summary>
    /// 钻石不够消耗
    /// </summary>
    private void OnNoEnoughGold()
    {
        // Shared handling for a shortage of diamonds.
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    /// <summary>
    /// 可打造中个数
    /// </summary>
    private void On_GuildFurnanceItemCount()
    {
        // A nonzero count shows the red dot with the number. Zero hides the dot and leaves the
        // label's old text in place.
        if (m_FurnaceOnGoingNum != 0)
        {
            NGUITools.SetActive(m_RedObj, true);
            m_GuildFurnaceNum.text = m_FurnaceOnGoingNum.ToString();
        }
        else
        {
            NGUITools.SetActive(m_RedObj, false);
        }
    }
    /// <summary>
    /// 熔炉本身升级，如果升级，则必定可打造，可分解件数增加
    /// 如果没升级，则为建设，不升级的内容用Time查看
    /// </summary>
    private void InitUpTime()
    {
        // Runs every frame and decides which upgrade controls are visible, based on the next
        // level's configuration and the upgrade start time.
        if (PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo != null)
        {
            FurnaceLevelData tFurnaceLevelData = null;
            if (DataManager.Instance.FurnaceLevelData.ContainsKey(PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level + 1))
            {
                tFurnaceLevelData = DataManager.Instance.FurnaceLevelData[PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level + 1];
            }

            // No configuration for level + 1 means the furnace is at its top level. Only the
            // disabled max-level button is shown.
            if (tFurnaceLevelData == null)
            {
                NGUITools.SetActive(m_FurnanceUpObj, false);
                NGUITools.SetActive(m_FurnanceUpgradeBtn.gameObject, false);
                NGUITools.SetActive(m_FurnanceUpgradeMaxBtn.gameObject, true);
                m_FurnanceUpgradeMaxBtn.isEnabled = false;
            }
            else
            {
                // Remaining seconds are (needTime - subMinuteByGold) * 60. For example, (120 - 30)
                // * 60 = 5400, and that amount is added to levelupBeginTime to get the finishing
                // moment.
                int tbetweenSeconds = (tFurnaceLevelData.needTime - PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.subMinuteByGold) * 60;
                TimeSpan fullTime = SyncTime.GetLeftTime((long)tbetweenSeconds + (long)PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.levelupBeginTime);
                // Once the countdown has run out, the upgrade button appears only for the clan
                // chairman or vice chairman.
                if (fullTime.TotalSeconds <= 0)
                {
                    NGUITools.SetActive(m_FurnanceUpObj, false);
                    if (PlayerInfomation.Instance.Clan.MyJob == (int)eClanJob.ClanJob_ViceChair || PlayerInfomation.Instance.Clan.MyJob == (int)eClanJob.ClanJob_Chairman)
                    {
                        NGUITools.SetActive(m_FurnanceUpgradeBtn.gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(m_FurnanceUpgradeBtn.gameObject, false);
                    }
                }
                else
                {
                    // While the countdown runs, the upgrade button is hidden and the countdown is
                    // shown.
                    NGUITools.SetActive(m_FurnanceUpgradeBtn.gameObject, false);
                    NGUITools.SetActive(m_FurnanceUpObj, true);
                    if (fullTime.TotalDays > 1)
                    {
                        // More than a day left uses the format with days, hours and minutes. Less
                        // than that uses the format with whole hours, minutes and seconds.
                        m_FurnanceCD.text = string.Format(StringLoc.Loc("fSmeltingfurnaceLevelUpTime2"), (int)fullTime.TotalDays, fullTime.Hours, fullTime.Minutes);
                    }
                    else
                    {
                        if (fullTime.TotalHours > 1)
                        {
                            m_FurnanceCD.text = string.Format(StringLoc.Loc("fSmeltingfurnaceLevelUpTime"), (int)fullTime.TotalHours, fullTime.Minutes, fullTime.Seconds);
                        }
                        else
                        {
                            m_FurnanceCD.text = string.Format(StringLoc.Loc("fSmeltingfurnaceLevelUpTime"), (int)fullTime.TotalHours, fullTime.Minutes, fullTime.Seconds);
                        }
                    }
                }
            }



        }
    }
    /// <summary>
    /// 初始化熔炉分解界面
    /// </summary>
    private void InitDecompose()
    {
        // Gathers the unlock IDs of every level from the current level down to 1. Level 0 yields
        // an empty list, and an ID that appears at several levels is added once for each level.
        FurnaceLevelData tFurnaceLevelData = null;

        vectorInt tmpUnlockDeComposeEquip = new vectorInt();
        tmpUnlockDeComposeEquip.Clear();
        for (int i = PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level; i > 0; i--)
        {
            if (DataManager.Instance.FurnaceLevelData.ContainsKey(i))
            {
                for (int j = 0; j < DataManager.Instance.FurnaceLevelData[i].UnlockDeComposeEquip.Count; j++)
                {
                    tmpUnlockDeComposeEquip.Add(DataManager.Instance.FurnaceLevelData[i].UnlockDeComposeEquip[j]);
                }
            }
        }
        //下一个等级升级的配置表
        if (DataManager.Instance.FurnaceLevelData.ContainsKey(PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level + 1))
        {
            tFurnaceLevelData = DataManager.Instance.FurnaceLevelData[PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level + 1];
        }
        // Destroys the previous unlocked entries from the end backwards, detaching each one so the
        // layout below ignores it.
        for (int i = m_ListDecompose01.Count - 1; i >= 0; i--)
        {
            m_ListDecompose01[i].gameObject.transform.parent = null;
            Destroy(m_ListDecompose01[i].gameObject);
            m_ListDecompose01.RemoveAt(i);

        }
        List<EquipmentInfo> tAllEquipmentInfo = new List<EquipmentInfo>();
        // Gets the player's equipment using the FragmentSet filter.
        tAllEquipmentInfo = PlayerInfoDataTool.GetAllEquipment(new EquipmentFilter() { FragmentSet = true});

        // tNum stops at the first owned piece in the same ID / 100 group, so it is only ever 0 or
        // 1. An entry is created when at least one match exists.
        for (int i = 0; i < tmpUnlockDeComposeEquip.Count; i++)
        {
            int tNum = 0; //当前材料所对应装备的件数
            for (int j = 0; j < tAllEquipmentInfo.Count; j++)
            {
                if (tAllEquipmentInfo[j].ID / 100 == (int)tmpUnlockDeComposeEquip[i] / 100)
                {
                    tNum++;
                    break;
                }
            }
            if (tNum != 0)
            {
                GameObject goodsObj = Instantiate(m_DecomposeItemPrefab) as GameObject;
                FurnanceEquipmentItem furnaceItem = goodsObj.GetComponent<FurnanceEquipmentItem>();
                goodsObj.transform.parent = m_DecomposeGrid01.transform;
                goodsObj.transform.localScale = Vector3.one;
                goodsObj.transform.localPosition = Vector3.zero;
                goodsObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_DecomposeDragPanel;
                Destroy(goodsObj.GetComponent<NGUIPanel>());
                EquipmentInfo tInfo = new EquipmentInfo((int)tmpUnlockDeComposeEquip[i]);
                furnaceItem.name = string.Format("Item{0:000}", tInfo.ID);
                // The first flag is true for entries at the current level or below and false for
                // next-level entries. The second flag is true in the decompose lists and false in
                // the forge lists.
                furnaceItem.Set(tInfo, true, true);
                m_ListDecompose01.Add(furnaceItem);
            }
        }

        for (int i = m_ListDecompose02.Count - 1; i >= 0; i--)
        {
            m_ListDecompose02[i].gameObject.transform.parent = null;
            Destroy(m_ListDecompose02[i].gameObject);
            m_ListDecompose02.RemoveAt(i);

        }
        // With a next level available, its unlocks are listed as locked entries. Without one,
        // m_MaxLevelObj01 is hidden.
        if (tFurnaceLevelData != null)
        {
           
            vectorInt tmpUnlockDeComposeLockEquip = new vectorInt();
            // The newly created vector is replaced by the configuration's own list, which is only
            // read here.
            tmpUnlockDeComposeLockEquip = tFurnaceLevelData.UnlockDeComposeEquip;
         
            for (int i = 0; i < tmpUnlockDeComposeLockEquip.Count; i++)
            {
                GameObject goodsObj = Instantiate(m_DecomposeItemPrefab) as GameObject;
                FurnanceEquipmentItem furnaceItem = goodsObj.GetComponent<FurnanceEquipmentItem>();
                goodsObj.transform.parent = m_DecomposeGrid02.transform;
                goodsObj.transform.localScale = Vector3.one;
                goodsObj.transform.localPosition = Vector3.zero;
                goodsObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_DecomposeDragPanel;
                Destroy(goodsObj.GetComponent<NGUIPanel>());
                EquipmentInfo tInfo = new EquipmentInfo((int)tmpUnlockDeComposeLockEquip[i]);
                furnaceItem.name = string.Format("Item{0:000}", tInfo.ID);
                furnaceItem.Set(tInfo, false, true);
                m_ListDecompose02.Add(furnaceItem);
            }
        }
        else
        {
            NGUITools.SetActive(m_MaxLevelObj01, false);
        }
        // Both grids are laid out before the table that contains them, and then the scroll view is
        // reset.
        m_DecomposeGrid01.Reposition();
        m_DecomposeGrid02.Reposition();

        m_DecomposeTable.Reposition();
        m_DecomposeDragPanel.ResetPosition();
    }
    /// <summary>
    /// 初始化熔炉打造界面
    /// </summary>
    private void InitCompose()
    {
        FurnaceLevelData tFurnaceLevelData = null;

        vectorInt tmpUnlockComposeEquip = new vectorInt();
        tmpUnlockComposeEquip.Clear();
        // Collects unlock IDs the same way as InitDecompose, but every ID gets an entry whether or
        // not the player owns matching equipment.
        for (int i = PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level; i > 0; i--)
        {
            if (DataManager.Instance.FurnaceLevelData.ContainsKey(i))
            {
                for (int j = 0; j < DataManager.Instance.FurnaceLevelData[i].UnlockComposeEquip.Count; j++)
                {
                    tmpUnlockComposeEquip.Add(DataManager.Instance.FurnaceLevelData[i].UnlockComposeEquip[j]);
                }
            }
        }
        //下一个等级升级的配置表
        if (DataManager.Instance.FurnaceLevelData.ContainsKey(PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level + 1))
        {
            tFurnaceLevelData = DataManager.Instance.FurnaceLevelData[PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level + 1];
        }
        for (int i = m_ListCompose01.Count - 1; i >= 0; i--)
        {
            m_ListCompose01[i].gameObject.transform.parent = null;
            Destroy(m_ListCompose01[i].gameObject);
            m_ListCompose01.RemoveAt(i);

        }
        for (int i = 0; i < tmpUnlockComposeEquip.Count; i++)
        {
            // Forge entries are built from the same prefab as the decompose entries.
            GameObject goodsObj = Instantiate(m_DecomposeItemPrefab) as GameObject;
            FurnanceEquipmentItem furnaceItem = goodsObj.GetComponent<FurnanceEquipmentItem>();
            goodsObj.transform.parent = m_ComposeGrid01.transform;
            goodsObj.transform.localScale = Vector3.one;
            goodsObj.transform.localPosition = Vector3.zero;
            goodsObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_ComposeDragPanel;
            Destroy(goodsObj.GetComponent<NGUIPanel>());
            EquipmentInfo tInfo = new EquipmentInfo((int)tmpUnlockComposeEquip[i]);
            furnaceItem.name = string.Format("Item{0:000}", tInfo.ID);
            furnaceItem.Set(tInfo, true, false);
            m_ListCompose01.Add(furnaceItem);
        }
        for (int i = m_ListCompose02.Count - 1; i >= 0; i--)
        {
            m_ListCompose02[i].gameObject.transform.parent = null;
            Destroy(m_ListCompose02[i].gameObject);
            m_ListCompose02.RemoveAt(i);
        }
        // The next level's forge unlocks are shown locked. At the top level, m_MaxLevelObj02 is
        // hidden instead.
        if (tFurnaceLevelData != null)
        {
            vectorInt tmpUnlockComposeLockEquip = new vectorInt();
            tmpUnlockComposeLockEquip = tFurnaceLevelData.UnlockComposeEquip;
            for (int i = 0; i < tmpUnlockComposeLockEquip.Count; i++)
            {
                GameObject goodsObj = Instantiate(m_DecomposeItemPrefab) as GameObject;
                FurnanceEquipmentItem furnaceItem = goodsObj.GetComponent<FurnanceEquipmentItem>();
                goodsObj.transform.parent = m_ComposeGrid02.transform;
                goodsObj.transform.localScale = Vector3.one;
                goodsObj.transform.localPosition = Vector3.zero;
                goodsObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_ComposeDragPanel;
                Destroy(goodsObj.GetComponent<NGUIPanel>());
                EquipmentInfo tInfo = new EquipmentInfo((int)tmpUnlockComposeLockEquip[i]);
                furnaceItem.name = string.Format("Item{0:000}", tInfo.ID);
                furnaceItem.Set(tInfo, false, false);
                m_ListCompose02.Add(furnaceItem);
            }
        }
        else
        {
            NGUITools.SetActive(m_MaxLevelObj02, false);
        }
        m_ComposeGrid01.Reposition();
        m_ComposeGrid02.Reposition();

        m_ComposeTable.Reposition();
        m_ComposeDragPanel.ResetPosition();
    }

    private void InitFurnanceUpgradeMaterial()
    {
        // Slot 0 shows ore from Ironore, slot 1 crude oil from crude, and slot 2 slag from
        // devilElite.
        m_MaterialList[0].Set(GameEnum.Ore, PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.Ironore);
        m_MaterialList[2].Set(GameEnum.Slag, PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.devilElite);
        m_MaterialList[1].Set(GameEnum.CrudeOil, PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.crude);
    }

      /// <summary>
    /// 创建熔炉打造中项
    /// </summary>
    /// <param name="tFurnanceEquipInfo"></param>
    private void CreateOnGoingItem(SFurnanceEquipInfo tFurnanceEquipInfo)
    {
        // Builds one in-progress entry as the list rebuild does, but names the GameObject
        // directly, does not add the entry to m_ListComposeOngoing and does not reposition the
        // grid.
        GameObject goodsObj = Instantiate(m_PrefabItem) as GameObject;
        FurnanceOnGoingComposeItem furnaceItem = goodsObj.GetComponent<FurnanceOnGoingComposeItem>();
        goodsObj.transform.parent = m_ComposeOnGoingGrid02.transform;
        goodsObj.transform.localScale = Vector3.one;
        goodsObj.transform.localPosition = Vector3.zero;
        goodsObj.name = string.Format("Item{0:000}", tFurnanceEquipInfo.equipID);
        goodsObj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_ComposeOnGoingDragPanel;
        furnaceItem.Set(tFurnanceEquipInfo);
        Destroy(goodsObj.GetComponent<NGUIPanel>());
    }
}
