/*
 * Drives the PVE level screen for the area stored under "PveBigArena". It builds one clickable
 * area per base map and switches between three views: hidden, the big map and the small map of one
 * area. Each move between views hides everything and plays a LevelCamera tween, and the next view
 * only appears when that tween finishes. Because of this, InitCamera must run before StartCamera
 * or any click. The Start button opens the team dialog. The chosen deck goes through an optional
 * hire-cost confirm and is sent as a mission request, and m_IsClickStartbtn with m_IsPopBuy lets a
 * later energy purchase resend that same request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_PveLevel : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is non-null only while a panel exists.
	/// </summary>
	public static Panel_PveLevel Instance = null;
    /// <summary>
    /// Read once by StartCamera to choose the animated zoom, then reset to false, so later entries
    /// are instant unless something sets it again.
    /// </summary>
    public static bool FastIntoMap = false;
    private LevelCamera m_LevelCamera;
    /// <summary>
    /// Set true only in OnFinishedInit; ShowNewFriend waits on it before showing its dialog.
    /// </summary>
    private bool IsOverCamera = false;//相机动画已经完成
    //-------------------Script--------------------
    [SerializeField]
    private PveLevelDetailInfo m_PveLevelDetailInfo;
    [SerializeField]
    private PveLevelCreateCard m_PveLevelCreateCard;
    //-------------------Prefab------------------------
    [SerializeField]
    private Transform m_LevelHolder;
    [SerializeField]
    private PveSmallArea m_PrefabSmallArena;
    //-------------------Button------------------------
    [SerializeField]
    private XUIButton m_SmallBack;
    [SerializeField]
    private XUIButton m_BigBackBtn;
    //-------------------BigMapWhole------------------------
    [SerializeField]
    private GameObject m_BigContent;
    //-------------------SmallMapWhole------------------------
    [SerializeField]
    private GameObject m_SmallContent;
    [SerializeField]
    private GameObject m_BigContentmapInfo;
    [SerializeField]
    private XUIButton m_StartBtn;
    [SerializeField]
    private NGUILabel m_AttackCount;
    [SerializeField]
    private PveAutoCardItem m_PveAutoCardItem;
    [SerializeField]
    private NGUILabel m_BigMapLevelName;

    [SerializeField]
    private GameObject m_TipBackObj;
    
    [SerializeField]
    private ShowNextMapBtn m_ShowNextBtn;
    
    /// <summary>
    /// Keeps the deck from OnBattleGame so PopRequestGame can still read it after the confirm
    /// dialog closes or when OnRepeatAction resends.
    /// </summary>
    private DeckInfo m_TmpDeckInfo = new DeckInfo();
    private List<PveSmallArea> m_SmallArea = new List<PveSmallArea>();

    /// <summary>
    /// Base map id of the last clicked area; feeds the detail and card panels, the mission state
    /// and the mode check in UpdateModeType.
    /// </summary>
    private int SelectMapID = 0;
    private bool ShowCardDir = false;

    private int ShowFlag = 0;// 0：没显示；1：显示大地图；2：显示小地图
    /// <summary>
    /// Set after a mission request is sent; OnRepeatAction resends only while this and m_IsPopBuy
    /// are both true.
    /// </summary>
    public bool m_IsClickStartbtn = false;
    /// <summary>
    /// A level id that UpdateModeType reads once and then always resets to -1, so the mode it picks
    /// applies to a single entry only.
    /// </summary>
    public static int m_ModeType = -1;
    public bool m_IsPopBuy = false;
    //---------------init---------------------------------
    #region init
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // The back key is routed to IBackDelegate; the matching UnRegister is in OnDestroy.
        InputManager.Instance.Register(IBackDelegate);

        m_AttackCount.text = string.Format(StringLoc.Loc("tCardDeckAtk"), 0);
        
        // Every MenuObject subscription here is removed again in OnDestroy, so a destroyed panel
        // is no longer called by these events.
        MenuObject.Instance.onAutoCard += onAutoCard;
        MenuObject.Instance.onSupperSweepMap += onSupperSweepMap;
        MenuObject.Instance.onSweepMap += onSweepMap;
        MenuObject.Instance.onPVEStartShowPopUp += OnPopUpEnergy;
        MenuObject.Instance.onPVEPurgeStartShowPopUp += OnPopUpEnergy;
        MenuObject.Instance.onLevelUp += onLevelUp;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        //滚轮关卡详细信息状态刷新完
        m_PveLevelDetailInfo.onFreshLevelModel += onFreshLevelModel;
        MenuObject.Instance.on_NewCardMove += on_NewCardMove;
        MenuObject.Instance.onRepeatAction += OnRepeatAction;
        Init();
    }
    void OnDestroy()
    {
        Instance = null;
        InputManager.Instance.UnRegister(IBackDelegate);
        MenuObject.Instance.onSupperSweepMap -= onSupperSweepMap;
        MenuObject.Instance.onSweepMap -= onSweepMap;
        MenuObject.Instance.onAutoCard -= onAutoCard;

        MenuObject.Instance.onPVEStartShowPopUp -= OnPopUpEnergy;
        MenuObject.Instance.onPVEPurgeStartShowPopUp -= OnPopUpEnergy;
        MenuObject.Instance.onLevelUp -= onLevelUp;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        m_PveLevelDetailInfo.onFreshLevelModel -= onFreshLevelModel;
        MenuObject.Instance.on_NewCardMove -= on_NewCardMove;
        MenuObject.Instance.onRepeatAction -= OnRepeatAction;
    }

    /// <summary>
    /// A super sweep already delivers vectorSweepReward lists, so they go straight to the dialog,
    /// which is shown before its component is fetched.
    /// </summary>
    void onSupperSweepMap(int mapID, vectorSweepReward reward ,vectorSweepReward Sreward)
    {
        PanelManagerCtrl.ShowDialog("SweepReward_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SweepReward>("SweepReward_Dlg").Set(reward, Sreward, mapID);
    }
    /// <summary>
    /// A single sweep delivers one vectorRewardItems per list; each is wrapped as a one-entry
    /// vectorSweepReward so the same Panel_SweepReward.Set handles both sweep kinds.
    /// </summary>
    void onSweepMap(int mapID, vectorRewardItems reward,vectorRewardItems Sreward)
    {
        vectorSweepReward _reward = new vectorSweepReward();
        _reward.Add(reward);
        vectorSweepReward _Sreward = new vectorSweepReward();
        _Sreward.Add(Sreward);
        PanelManagerCtrl.ShowDialog("SweepReward_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SweepReward>("SweepReward_Dlg").Set(_reward, _Sreward, mapID);
    }

    /// <summary>
    /// Starts with every view hidden; the big map appears only once StartCamera reaches
    /// OnFinishedInit.
    /// </summary>
    void Init()
    {
        m_SmallBack.AddClickDelegate(SmallBackDelegate);

        m_BigBackBtn.AddClickDelegate(BigBackDelegate);
        m_StartBtn.AddClickDelegate(StartBtnDelegate);//开始按钮
        InitArea();
        HideAll();
        ShowTipsBack(false);
    }

    private void ShowTipsBack(bool flag)
    {
    }

	//地区初始化
    void InitArea()
    {
        int areaID = TempData.GlobalDatas.GetData<int>("PveBigArena");
		//设置地图名称
        m_BigMapLevelName.text = DataManager.Instance.LevelData[areaID].Name;
        List<int> tMapList = new List<int>();
        // Fills tMapList with the base map ids belonging to areaID.
        PlayerInfoDataTool.GetSomeBaseMapList(tMapList, areaID);
		//从小到大
        tMapList.Sort();
        m_SmallArea.Clear();
        for (int i = 0, max = tMapList.Count; i < max; i++)
        {
            GameObject obj = NGUITools.AddChild(m_LevelHolder.gameObject, m_PrefabSmallArena.gameObject);
            PveSmallArea tArea = obj.GetComponent<PveSmallArea>();
            // Only the last area gets true; with three maps that is index 2.
            if (i == max - 1)
                tArea.Set(tMapList[i], i, true);
            else
                tArea.Set(tMapList[i], i, false);

            m_SmallArea.Add(tArea);
        }

        // Each area's XUIButton routes to AreaClickDelegate, which reads the PveSmallArea from the
        // clicked object.
        for (int i = 0; i < m_SmallArea.Count; i++)
            m_SmallArea[i].GetComponent<XUIButton>().AddClickDelegate(AreaClickDelegate);
    }
    #endregion
    //隐藏所有界面
    void HideAll()
    {
        ShowFlag = 0;
        m_BigContent.SetActive(false);
        m_SmallContent.SetActive(false);
        ShowTipsBack(false);
    }
    //显示大地图界面
    void ShowBigMap()
    {
        ShowFlag = 1;
        // The position is reset to the origin each time the big map is shown.
        m_BigContent.transform.localPosition = new Vector3(0, 0, 0);
        m_BigContent.SetActive(true);
        ShowTipsBack(false);
    }
    //显示小地图界面
    void ShowSmallMap()
    {
        ShowFlag = 2;
        m_SmallContent.SetActive(true);
        ShowTipsBack(false);
    }
    void SmallBackDelegate(GameObject gObj)
    {
        ISmallBackDeleagte();
    }
    /// <summary>
    /// Hiding first keeps both views off during the camera move; GotoBigMap shows the big map once
    /// the tween ends.
    /// </summary>
    void ISmallBackDeleagte()
    {
        HideAll();
        TweenTransform ttt = m_LevelCamera.IntoBigMap();
        ttt.method = NGUITweener.Method.EaseOut;
        ttt.onFinished += GotoBigMap;
    }
    void BigBackDelegate(GameObject gObj)
    {
        IBigBackDelegate();
    }
    void IBigBackDelegate()
    {
        // If TempData holds a card-search key, this returns to that card panel. Otherwise
        // Panel_HomePve.DefaultMapType1 chooses the home panel: 2 gives the event panel, 3 gives
        // boss info, and any other value gives PVE home.
        if (TempData.GlobalDatas.HaveData("CardAdvancedSearch"))
        {
            UIManager.LoadScene("Menu_Main");
            Scene_Main.StartPanelName = "CardInfoHome_Panel";
        }
        else if (TempData.GlobalDatas.HaveData("CardAllTeamSearchId"))
        {
            UIManager.LoadScene("Menu_Main");
            Scene_Main.StartPanelName = "CardAllTeam_Panel";
        }
        else
        {
            if (Panel_HomePve.DefaultMapType1 == 2)
                Scene_Main.StartPanelName = "HomeEvent_Panel";
            else if (Panel_HomePve.DefaultMapType1 == 3)
                Scene_Main.StartPanelName = "HomeBossInfo_Panel";
            else
                Scene_Main.StartPanelName = "PVEHome_Panel";

            UIManager.LoadScene("Menu_Main");
        }
    }

    /// <summary>
    /// With ShowFlag 0 (during camera moves) the back key does nothing; 1 leaves the screen; 2
    /// returns to the big map.
    /// </summary>
    void IBackDelegate()
    {
        if (ShowFlag == 0)
            return;
        else if (ShowFlag == 1)
            IBigBackDelegate();
        else
            ISmallBackDeleagte();
    }
    
    private void ClickSD1(GameObject obj)
    {
        Debug.LogError("SD1");
    }
    private void ClickSD10(GameObject obj)
    {
        Debug.LogError("SD10");
    }

    private void StartBtnDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet dialog = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        // The dialog starts from the saved default team, and the deck picked there comes back
        // through SelectCardForGame.
        dialog.Set(CardTool.PrDefaultTeam(), true, true);
        dialog.onButtondelegate += SelectCardForGame;
    }

    void SelectCardForGame(DeckInfo pDeckInfo)
    {
        OnBattleGame(pDeckInfo);
    }

    void OnPopUpEnergy()
    {
        // Without the VIP right to buy hope, only a tip is shown. Otherwise a cost confirm is
        // shown, and its answer goes to AddHopeNum.
        if (!PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum))
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum);
            return;
        }

        string sContent = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum);
        PanelManagerCtrl.ShowConfirm(sContent, AddHopeNum);
    }

    void onLevelUp()
    {
        PanelManagerCtrl.ShowDialog("LevelUp_Dlg");
    }
    /// <summary>
    /// OK sends the buy request and sets m_IsPopBuy, so OnRepeatAction can resend the mission.
    /// Cancel clears the start flag and IsNotNormalShowSuccess.
    /// </summary>
    private void AddHopeNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyHopeReq());
            m_IsPopBuy = true;
        }
        else
        {
            if (m_IsClickStartbtn)
            {
                m_IsClickStartbtn = false;
            }
            PlayerInfomation.Instance.IsNotNormalShowSuccess = false;
        }
    }

    //生成正常关卡
    void OnBattleGame(DeckInfo _Info)
    {
        // An empty deck sends nothing.
        if (_Info.CardSlot.Count == 0)
            return;

        // A positive cost, e.g. 20, shows a confirm formatted with 20 whose OK calls
        // PopRequestGame; a cost of 0 goes straight on.
        int employCardCost = CardTool.IsDeckInfo_EmployCardTips(_Info);
        m_TmpDeckInfo = _Info;

        if (employCardCost > 0)
        {
            PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_UseEmployCardNeedCostMoney"), employCardCost), PopRequestGame);
        }
        else
            PopRequestGame(PopupEndResult.OK);
    }

    /// <summary>
    /// Only equippable cards are sent. A guild-hired card is held aside in Tempcard, and if there
    /// are several, the last one is kept. Every other card is sent as its slot with BAG_CARD as the
    /// bag.
    /// </summary>
    void PopRequestGame(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.OK)
        {
            PlayerInfomation.Instance.MapID = SelectMapID;
            vectorPvPAttackCard tCardInfo = new vectorPvPAttackCard();
            // Stays a new empty CardInfo when the deck has no hired card; it is still passed to
            // InitMemberCard.
            CardInfo Tempcard = new CardInfo();
            foreach (KeyValuePair<int, CardInfo> kVP in m_TmpDeckInfo.CardSlot)
            {
                CardInfo pT = kVP.Value;
                if (!pT.CanEquip)
                    continue;
                if (pT.BagID == GameEnum.BAG_GuildEmplpy)
                {
                    Tempcard = pT;
                    continue;
                }
                SPvPAttackCard tSPvPAttackCard = new SPvPAttackCard();
                tSPvPAttackCard.slot = (uint)pT.bagSlot;
                tSPvPAttackCard.bagID = (byte)GameEnum.BAG_CARD;
                tCardInfo.Add(tSPvPAttackCard);
            }

            PanelManagerCtrl.ShowWait();

            if (PlayerInfoDataTool.isNewPlay())
            {
                PlayerInfomation.Instance.Last_MissionState = SelectMapID;
                // The mission id comes from the detail panel's SelectID, not SelectMapID. The deck
                // is saved as the default team after sending, so the next Start preloads it.
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateMissionGame(m_PveLevelDetailInfo.SelectID, Panel_TeamCardSet.InitMemberCard(Tempcard), tCardInfo));
                CardTool.SaveDefaultTeam(m_TmpDeckInfo);
            }
            else
            {
                PlayerInfomation.Instance.Last_MissionState = SelectMapID;
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateMissionGame(m_PveLevelDetailInfo.SelectID, Panel_TeamCardSet.InitMemberCard(Tempcard), tCardInfo));
                CardTool.SaveDefaultTeam(m_TmpDeckInfo);
            }
            m_IsClickStartbtn = true;
        }
    }

    /// <summary>
    /// A resend happens only after a successful reply, a sent start and a bought energy. Any other
    /// combination clears both flags.
    /// </summary>
    void OnRepeatAction(bool fSuccess)
    {
        if (fSuccess && m_IsClickStartbtn && m_IsPopBuy)
        {
            PopRequestGame(PopupEndResult.OK);
            m_IsPopBuy = false;
        }
        else
        {
            m_IsClickStartbtn = false;
            m_IsPopBuy = false;
        }
    }

	#region 进入小地图的代码
	/// <summary>
	/// Stores the map id, hides the menu's small area and the next button if present, then tweens
	/// the camera to the area's position index.
	/// </summary>
	void AreaClickDelegate (GameObject obj) {
        if (m_ShowNextBtn != null)
        {
            m_ShowNextBtn.HideObj();
        }
        PveSmallArea pArea = obj.GetComponent<PveSmallArea>();
        SelectMapID = pArea.mapID;
        MenuObject.Instance.HideSmallArea();
        HideAll();
        TweenTransform ttt = m_LevelCamera.IntoSmallMap(pArea.m_PositionIndex);
        ttt.method = NGUITweener.Method.EaseOut;
        ttt.onFinished += GotoSmallMap;
	}

    void GotoSmallMap(NGUITweener nTween)
    {
        // Removes the finished tweener component before the view is shown.
        Destroy(nTween);
        ShowSmallMap();
        m_PveLevelDetailInfo.Set(SelectMapID);
        m_PveLevelCreateCard.Set(SelectMapID);
        // Runs as a coroutine so the mode update waits a frame after both panels are set.
        StartCoroutine(UpdateModeType());

    }

    //所有界面都跳完 
    IEnumerator UpdateModeType()
    {
        yield return null;

        //当前所跳到的界面--需要刷新到选打n2 或者选打rpg
        //给关卡信息选择模式
        if (m_ModeType != -1)
        {
            // The base map's MapTypeSub chooses the mode. An N2 level id equals the base map id
            // plus BaseMapADDID, and an RPG id equals it plus twice BaseMapADDID. The offset is
            // subtracted to match SelectMapID; e.g. m_ModeType = SelectMapID + BaseMapADDID on an
            // N2 map selects type 1.
            LevelData tData = DataManager.Instance.LevelData[m_ModeType];
            if (DataManager.Instance.LevelData[tData.BaseMapID].MapTypeSub == (int)PLAY_TYPE.PlayType_102_N2)
            {
                if (SelectMapID == (m_ModeType - GameEnum.BaseMapADDID))
                    m_PveLevelDetailInfo.UpdateType(1);
            }
            else if (DataManager.Instance.LevelData[tData.BaseMapID].MapTypeSub == (int)PLAY_TYPE.PlayType_109_EliteBoss_RPG)
            {
                if (SelectMapID == (m_ModeType - (GameEnum.BaseMapADDID*2)))
                    m_PveLevelDetailInfo.UpdateType(2);
            }
        }
        // Reset even when no mode matched, so a value cannot carry into a later entry.
        m_ModeType = -1;
    }
    #endregion

	//相机从第三场景回到大地图场景
    void GotoBigMap(NGUITweener nTween)
    {
        Destroy(nTween);
        ShowBigMap();
        m_PveLevelCreateCard.DoDestroy();
    }

    public void InitCamera()
    {
        // m_LevelCamera stays null until this runs, and every camera call in this class depends on
        // it.
        m_LevelCamera = GameObject.Find("LevelCameraMain").GetComponent<LevelCamera>();
        m_LevelCamera.InitCamera(m_SmallArea);
    }
    public void StartCamera()
    {
        // True plays the zoom and defers OnFinishedInit to the tween end; false zooms without a
        // tween and finishes at once.
        if (FastIntoMap)
        {
            FastIntoMap = false;
            HideAll();
            TweenTransform ttt = m_LevelCamera.StartZoom(true);
            ttt.method = NGUITweener.Method.EaseIn;
            ttt.onFinished += OnFinishedInit;
        }
        else
        {
            m_LevelCamera.StartZoom(false);
            HideAll();
            OnFinishedInit();
        }
    }

    /// <summary>
    /// Overload used as the tween callback; it removes the tweener and then runs the shared finish.
    /// </summary>
    void OnFinishedInit(NGUITweener nTween)
    {
        Destroy(nTween);
        OnFinishedInit();
    }

    void OnFinishedInit()
    {
        ShowBigMap();
        IsOverCamera = true;
        m_LevelCamera.SetPosition(m_SmallArea);
		//引导式相机
        int areaID = TempData.GlobalDatas.GetData<int>("PveBigArena");
        // LastShowMatchState is cleared once the condition holds, so this branch runs a single
        // time.
        if (PlayerInfomation.Instance.LastShowMatchState && !MapTool.MapBaseIdIsSome(PlayerInfomation.Instance.Last_MissionState) && PlayerInfomation.Instance.MissionState <= 10301)
        {
            ShowTipsBack(true);
            PlayerInfomation.Instance.LastShowMatchState = false;
        }
        // When AutoCard returns true, the new-friend check is not started.
        if (AutoCard())
            return;
        else
            StartCoroutine("ShowNewFriend");
    }

    /// <summary>
    /// Returns true exactly when isNewPlay is true; otherwise it returns false.
    /// </summary>
    bool AutoCard()
    {
        if (!PlayerInfoDataTool.isNewPlay())
        {
            int CardCount = 0;
            foreach (KeyValuePair<int, CardInfo> kVP in PlayerInfomation.Instance.CardData)
            {
                CardInfo pCardInfo = kVP.Value as CardInfo;
                if (pCardInfo.CanEquip)
                    CardCount += 1;
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Waits one frame, then until IsOverCamera, then half a second, and shows the dialog only if
    /// NewFriend is set.
    /// </summary>
    IEnumerator ShowNewFriend()
    {
        yield return null;
        while (!IsOverCamera)
            yield return null;
        yield return new WaitForSeconds(0.5f);
        if (PlayerInfomation.Instance.NewFriend != null)
        {
            PanelManagerCtrl.ShowDialog("NewFriend_Dlg");
        }
    }

    private void onAutoCard()
    {
        AutoCard();
    }

    /// <summary>
    /// Hides by moving 8000 units down rather than deactivating, so the object stays active.
    /// </summary>
    public void ShowPanel(bool flag)
    {
        if (flag)
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, -8000, 0);
        }
    }

    void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }
    /// <summary>
    /// Rebuilds the card model whenever the detail panel switches maps.
    /// </summary>
    void onFreshLevelModel(int _MapID)
    {
        m_PveLevelCreateCard.Set(_MapID);
    }
    /// <summary>
    /// Same move-away hiding as ShowPanel, with a 3000 unit offset.
    /// </summary>
    void on_NewCardMove(bool _Flag)
    {
        if (_Flag)
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, -3000, 0);
        }
    }
}
