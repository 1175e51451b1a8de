/*
 * Drives the map-selection panel for the lost-island mode, switching between a big map of area
 * buttons and a small map with the detail and start controls. Start wires the back key and
 * MenuObject network callbacks, then builds one area button per map ID, while InitCamera and
 * StartCamera must be called from outside to bind the level camera and show the big map. Area
 * clicks send a create-game request, and its reply tweens the camera into the small map. Start
 * then opens the team dialog, whose chosen deck is turned into attack-card and member-card
 * requests. The flag field records which view is showing so the back key can undo the right step.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_LostIslandLevel : MonoBehaviour
{

    /// <summary>
    /// Assigned only in InitCamera, so the camera tweens in StartCamera and the back and area paths
    /// need InitCamera to have run first.
    /// </summary>
    private LevelCamera m_LevelCamera;
    bool IsOverCamera;

    [SerializeField]
    private Transform m_LevelHolder;
    [SerializeField]
    private LostIslandSmallArea m_PrefabSmallArena;
    [SerializeField]
    private XUIButton m_SmallBack;
    [SerializeField]
    private XUIButton m_BigBackBtn;
    [SerializeField]
    private GameObject m_BigContent;
    [SerializeField]
    private GameObject m_SmallContent;
    [SerializeField]
    private XUIButton m_StartBtn;
    [SerializeField]
    private NGUILabel m_BigMapLevelName;

    [SerializeField]
    private LostIslandDetailInfo m_LostIsLandInfo;

    //重置按钮
    [SerializeField]
    private XUIButton m_Reset;

    [SerializeField]
    private GameObject m_LostPrefabObj;


    private int SelectMapID;
    bool ShowCardDir;

    private int SelectPostition;

    List<PveSmallArea> m_SmallArea = new List<PveSmallArea>();

    /// <summary>
    /// 0 while both views are hidden (including during camera tweens), 1 for the big map, 2 for the
    /// small map; IBackDelegate reads it.
    /// </summary>
    private int flag;
    /// <summary>
    /// Static and read by StartCamera to choose the animated zoom; it is cleared on use and again
    /// after a reset.
    /// </summary>
    public static bool FastIntoMap = false;

    /// <summary>
    /// Holds the deck between SwapTeamCard and the confirm callback PopRequestGame, which has no
    /// deck parameter.
    /// </summary>
    private DeckInfo m_TmpDeckInfo = new DeckInfo();

    void Start()
    {
        // Subscriptions are paired one-for-one with the removals in OnDestroy so the singletons do
        // not keep calling a destroyed panel.
        InputManager.Instance.Register(IBackDelegate);
        MenuObject.Instance.onCreateIslandGameOk += onCreateIslandGameOk;
        MenuObject.Instance.onGetIslandRewardResult += onGetIslandRewardResult;
        MenuObject.Instance.onResetLostIslandResultOK += onResetLostIslandResultOK;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;

        Init();
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);
        MenuObject.Instance.onCreateIslandGameOk -= onCreateIslandGameOk;
        MenuObject.Instance.onGetIslandRewardResult -= onGetIslandRewardResult;
        MenuObject.Instance.onResetLostIslandResultOK -= onResetLostIslandResultOK;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
    }

    void Init()
    {


        m_SmallBack.AddClickDelegate(SmallBackDelegate);
        m_BigBackBtn.AddClickDelegate(BigBackDelegate);
        m_StartBtn.AddClickDelegate(StartBtnDelegate);
        m_Reset.AddClickDelegate(ResetDelegate);
        InitArea();
        HideAll();
        ShowBigMap();

    }

    private void InitArea()
    {
        // The big-area ID comes from shared temp data and also indexes LevelData for the title
        // label.
        int tmpID = TempData.GlobalDatas.GetData<int>("PveBigArena");
        m_BigMapLevelName.text = DataManager.Instance.LevelData[tmpID].Name;
        List<int> tmpList = new List<int>();
        PlayerInfoDataTool.GetSomeBaseMapList(tmpList, tmpID);
        tmpList.Sort();
        m_SmallArea.Clear();
        // The bound is Count - 1, so after sorting every ID except the largest gets a button; e.g.
        // IDs {30, 10, 20} sort to {10, 20, 30} and only 10 and 20 get buttons, at positions 0 and
        // 1. An empty list gives -1 and builds nothing.
        for (int i = 0, im = tmpList.Count - 1; i < im; i++)
        {
            GameObject tmpObj = NGUITools.AddChild(m_LevelHolder.gameObject, m_PrefabSmallArena.gameObject);
            PveSmallArea tmpArea = tmpObj.GetComponent<PveSmallArea>();
            tmpArea.Set(tmpList[i], i);
            m_SmallArea.Add(tmpArea);
            // Zero-pads the map ID to seven digits, so ID 12 becomes "0000012" and child names
            // sort in ID order.
            tmpObj.name = string.Format("{0:0000000}", tmpList[i]);
        }
        for (int i = 0; i < m_SmallArea.Count; i++)
        {
            m_SmallArea[i].GetComponent<XUIButton>().AddClickDelegate(AreaClickDelegate);
        }
    }

    void HideAll()
    {
        // Views are hidden by moving them far off-screen rather than deactivating them.
        m_BigContent.transform.localPosition = new Vector3(0, -6000, 0);
        m_SmallContent.transform.localPosition = new Vector3(0, -6000, 0);
        flag = 0;
    }

    void ShowBigMap()
    {
        m_BigContent.transform.localPosition = new Vector3(0, 0, 0);
        flag = 1;
    }
    void ShowSmallMap()
    {
        m_SmallContent.transform.localPosition = new Vector3(0, 0, 0);
        flag = 2;
    }

    void SmallBackDelegate(GameObject gObj)
    {
        ISmallBackDelegate();
    }
    /// <summary>
    /// Sends the quit request, hides both views so flag is 0 and the back key does nothing
    /// mid-tween, then shows the big map when the camera tween finishes.
    /// </summary>
    void ISmallBackDelegate()
    {
        //返回请求;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitIslandGame());
        HideAll();

        TweenTransform tTweenTransform = m_LevelCamera.IntoBigMap();
        tTweenTransform.method = NGUITweener.Method.EaseOut;
        tTweenTransform.onFinished += GotoBigMap;
    }
    void BigBackDelegate(GameObject gObj)
    {
        IBigBackDelegate();
    }
    void IBigBackDelegate()
    {
        Scene_Main.StartPanelName = "PVPStart_Panel";
        UIManager.LoadScene("Menu_Main");
    }
    void IBackDelegate()
    {
        // Any other flag value, such as 0 during a camera tween, ignores the back key.
        if (flag == 2)
        {
            ISmallBackDelegate();
        }
        else if (flag == 1)
        {
            IBigBackDelegate();
        }
    }
    void ResetDelegate(GameObject gObj)
    {
        ResetBtnInfo();
    }

    private void ResetBtnInfo()
    {
        // Without the VIP right only a tip is shown; otherwise the cost text is confirmed first
        // and the request is sent from ResetLostIsland.
        if (!PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_LostIslandReset))
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_LostIslandReset);
            return;
        }
        string tStr = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_LostIslandReset);
        PanelManagerCtrl.ShowConfirm(tStr, ResetLostIsland);
    }

    private void ResetLostIsland(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ResetLostIsland());
        }
    }

    void StartBtnDelegate(GameObject gObj)
    {
        startGame();
    }
    /// <summary>
    /// Uses the same path as the start button; the id argument is ignored.
    /// </summary>
    void onPlotEnd(int id)
    {
        startGame();
    }

    void startGame()
    {
        // The selected map ID is stored in player info before the team dialog opens.
        PlayerInfomation.Instance.MapID = SelectMapID;
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet pSet = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");

        pSet.Set(CardTool.PreLostisland(), false, false);
        pSet.SetLostIsland(m_LostPrefabObj);
        // The deck chosen in the dialog comes back through SwapTeamCard.
        pSet.onButtondelegate += SwapTeamCard;
    }

    void SwapTeamCard(DeckInfo pDeckInfo)
    {
        // A positive value is the cost of using a hired card and needs confirmation; otherwise the
        // request goes out at once as if OK were pressed.
        int emCost = CardTool.IsDeckInfo_EmployCardTips(pDeckInfo);
        m_TmpDeckInfo = pDeckInfo;
        if (emCost > 0)
        {
            PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_UseEmployCardNeedCostMoney"), emCost),
                PopRequestGame);
        }
        else
            PopRequestGame(PopupEndResult.OK);
    }

    void PopRequestGame(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CardInfo Employ = new CardInfo();
            vectorPvPAttackCard pVector = new vectorPvPAttackCard();
            // Cards that cannot be equipped are skipped, a guild-hire card is kept aside (the last
            // one found wins), and every other card is sent by bag slot under BAG_CARD.
            foreach (var v in m_TmpDeckInfo.CardSlot)
            {
                CardInfo tmpCard = v.Value;
                if (!tmpCard.CanEquip) continue;
                if (tmpCard.BagID == GameEnum.BAG_GuildEmplpy)
                {
                    Employ = tmpCard;
                    continue;
                }
                else
                {
                    SPvPAttackCard tCard = new SPvPAttackCard();
                    tCard.slot = (uint)tmpCard.bagSlot;
                    tCard.bagID = (byte)GameEnum.BAG_CARD;
                    pVector.Add(tCard);
                }
            }
            SMemberCard pM = new SMemberCard();
            // With a hired card: a living stored member reuses its slot and player ID, a member ID
            // of 0 builds a new member card from the hired card, and any other case (a dead member
            // or null info) sends a default member card.
            if (Employ.ID != 0)
            {
                if (PlayerInfomation.Instance.sSIslandMemberInfo != null &&
                PlayerInfomation.Instance.sSIslandMemberInfo.memeberID != 0 &&
                PlayerInfomation.Instance.sSIslandMemberInfo.isDead == 0)
                {
                    pM.slotID = PlayerInfomation.Instance.sSIslandMemberInfo.memeberCard.slot;
                    pM.playerID = PlayerInfomation.Instance.sSIslandMemberInfo.memeberID;
                }
                else if (PlayerInfomation.Instance.sSIslandMemberInfo != null && PlayerInfomation.Instance.sSIslandMemberInfo.memeberID == 0)
                {
                    pM = Panel_TeamCardSet.InitMemberCard(Employ);
                }
            }
            // The attack-card setup is sent before the start request, and the deck is saved
            // locally afterwards.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetIslandAttackCard(pVector, pM));
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.StartIslandGame());
            CardTool.SaveLostIslandTeam(m_TmpDeckInfo);
        }
    }

    void AreaClickDelegate(GameObject obj)
    {
        // While a reward is pending, a click only claims it and does not select the area.
        if (PlayerInfomation.Instance.islandReward != 0)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetIslandRewardReq());
            return;
        }

        PveSmallArea Area = obj.GetComponent<PveSmallArea>();
        SelectMapID = Area.mapID;
        // Only the area whose map ID equals the player's current island ID can be entered; clicks
        // on others do nothing further.
        if (SelectMapID != PlayerInfomation.Instance.LostIslandID)
        {
            return;
        }
        SelectPostition = Area.m_PositionIndex;
        //发送创建副本请求
        RequestCreateIslandGame();
    }

    void onCreateIslandGameOk(vectorItemInfos cardVec)
    {
        // SelectMapID and SelectPostition are set in AreaClickDelegate before the request that
        // leads to this reply.
        m_LostIsLandInfo.Set(cardVec, SelectMapID);
        HideAll();
        TweenTransform tTweenTransform = m_LevelCamera.IntoSmallMap(SelectPostition);
        tTweenTransform.method = NGUITweener.Method.EaseOut;
        tTweenTransform.onFinished += GotoSmallMap;
    }

    void onGetIslandRewardResult(vectorRewardItems rewardVec)
    {
        for (int i = 0; i < m_SmallArea.Count; i++)
        {
            m_SmallArea[i].UpdateInfo();
        }
        PanelManagerCtrl.ShowDialog("RewardShow_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_RewardShow>("RewardShow_Dlg").Set(rewardVec);
    }
    void onResetLostIslandResultOK()
    {
        // Cleared so StartCamera takes the instant path and rebuilds the big map without a zoom
        // tween.
        FastIntoMap = false;
        StartCamera();
        for (int i = 0; i < m_SmallArea.Count; i++)
        {
            m_SmallArea[i].Init();
        }
    }

    private void RequestCreateIslandGame()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateIslandGame());
    }
    void GotoSmallMap(NGUITweener nTween)
    {
        // The finished tween component is destroyed so a later tween does not stack another
        // onFinished handler on it.
        GameObject.Destroy(nTween);
        ShowSmallMap();
    }
    void GotoBigMap(NGUITweener nTween)
    {
        GameObject.Destroy(nTween);
        ShowBigMap();
    }
    public void InitCamera()
    {
        m_LevelCamera = GameObject.Find("LevelCameraMain").GetComponent<LevelCamera>();
        m_LevelCamera.InitCamera(m_SmallArea);
    }
    /// <summary>
    /// 开始为外部调用
    /// </summary>
    public void StartCamera()
    {
        // The fast path clears the flag and shows the big map only after an eased zoom tween; the
        // other path zooms without a tween and shows it at once.
        if (FastIntoMap)
        {
            FastIntoMap = false;
            HideAll();

            TweenTransform tTweenTransform = m_LevelCamera.StartZoom(true);
            tTweenTransform.method = NGUITweener.Method.EaseIn;
            tTweenTransform.onFinished += OnFinishedInit;
        }
        else
        {
            m_LevelCamera.StartZoom(false);
            HideAll();
            OnFinishedInit();
        }
    }
    void OnFinishedInit(NGUITweener nTween)
    {
        GameObject.Destroy(nTween);
        OnFinishedInit();

    }
    void OnFinishedInit()
    {
        ShowBigMap();
        IsOverCamera = true;
        // The camera is repositioned from the area list after the big map is shown and
        // IsOverCamera is set.
        m_LevelCamera.SetPosition(m_SmallArea);
    }
    public void ShowPanel(bool flag)
    {
        if (!flag)
        {
            // Hidden by moving off-screen, like the inner views, so the panel stays active and its
            // subscriptions stay live.
            this.transform.localPosition = new Vector3(0, -6000, 0);
        }
        else
        {
            this.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    private void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }
}
