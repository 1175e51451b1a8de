/*
 * Drives the arena home screen: it shows the player's rank, rewards, remaining attempts and
 * cooldown, and sends the server requests for the arena actions. Handlers are subscribed to
 * MenuObject events in Start and removed in OnDestroy. Server replies come back through those
 * events and refresh the labels from PlayerInfomation. Challenging is a chain: the button asks the
 * server to create a game, the room-created event then requests an opponent, and the
 * opponent-found event opens the opponent chooser. Update re-renders the cooldown text every frame
 * and toggles the reset button as the cooldown passes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net.Mime;

public class Panel_PVPHome : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Auto;

    [SerializeField]
    private NumItem m_NumItem;
    [SerializeField]
    private NGUILabel m_PVPHourNum;
    [SerializeField]
    private NGUILabel m_PVPRewardNum;
    [SerializeField]
    private NGUILabel m_RemainingLabel;
    [SerializeField]
    private NGUILabel m_CooldownLabel;

    [SerializeField]
    private XUIButton m_ReceiveBtn;    
    [SerializeField]
    private XUIButton m_ArenaShopBtn;
    [SerializeField]
    private XUIButton m_HistoryBtn;
    [SerializeField]
    private XUIButton m_RankingBtn;
    [SerializeField]
    private XUIButton m_AddBattleBtn;
    [SerializeField]
    private XUIButton m_ResetBtn;
    [SerializeField]
    private XUIButton m_ChallengeBtn;
    [SerializeField]
    private GameObject m_CoolDownObj;
    /// <summary>
    /// Static, so it outlives this panel; OnDestroy reads it to decide whether to tell the server
    /// to quit the PvP game.
    /// </summary>
    public static bool m_SendIntoRommFlag = false;
    [SerializeField]
    private PVPTeamItem m_PVPTeamItem;
    [SerializeField]
    private XUIButton m_BackBtn;
    /// <summary>
    /// Caches whether the reset button is currently disabled, so ReSetBtn writes isEnabled only
    /// when the cooldown state changes rather than every frame.
    /// </summary>
    private bool m_HideCoolBtn = false;

    #region MonoBehaviour
    // Use this for initialization
    void Start()
    {
        // Each subscription here has a matching removal in OnDestroy, so the MenuObject singleton
        // never calls into a destroyed panel.
        MenuObject.Instance.onRequestPvPRankResult += InitPvPInfo;
        MenuObject.Instance.onCreatePVPRoom += OnCreatePVPRoom;
        MenuObject.Instance.onFindOpponent += OnFindOpponent;
        MenuObject.Instance.OnUpdatePvpLeftNum += InitPvPLeftNum;
        MenuObject.Instance.onSkipPvPCooldown += InitReset;
        MenuObject.Instance.onPVPShowPopUp += ShowPopUps;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        // The hardware back input and the on-screen back button both go through IBackBtnDelegate,
        // so they behave the same.
        InputManager.Instance.Register(IBackBtnDelegate);
        MenuObject.Instance.on_NewCardMove += On_NewCardMove;
        // Init runs after the subscriptions, so a server reply to the rank request it sends is
        // already handled.
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onRequestPvPRankResult -= InitPvPInfo;
        MenuObject.Instance.onCreatePVPRoom -= OnCreatePVPRoom;
        MenuObject.Instance.onFindOpponent -= OnFindOpponent;
        MenuObject.Instance.OnUpdatePvpLeftNum -= InitPvPLeftNum;
        MenuObject.Instance.onSkipPvPCooldown -= InitReset;
        MenuObject.Instance.onPVPShowPopUp -= ShowPopUps;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.on_NewCardMove -= On_NewCardMove;
        // When the flag is set, the server is told to quit the PvP game, and the flag is cleared
        // so a later panel does not send the quit again.
        if (m_SendIntoRommFlag)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitPvPGame());
            
            m_SendIntoRommFlag = false;
        }
        InputManager.Instance.UnRegister(IBackBtnDelegate);
    }

    private void Init()
    {
        Panel_Top.Instance.ShowBottom(true);
        m_Auto.AddClickDelegate(AutoDelegate);
        m_HistoryBtn.AddClickDelegate(HistoryBtnDelegate);
        m_RankingBtn.AddClickDelegate(RankingBtnDelegate);
        m_ArenaShopBtn.AddClickDelegate(ArenaShopBtnDelegate);
        m_ReceiveBtn.AddClickDelegate(ReceiveBtnDelegate);
        m_AddBattleBtn.AddClickDelegate(AddBattleBtnDelegate);
        m_ResetBtn.AddClickDelegate(ResetBtnDelegate);
        m_ChallengeBtn.AddClickDelegate(ChallengeBtnDelegate);
        // Labels are filled first from the cached PlayerInfomation values; RequestPvPRank then
        // asks for fresh data, and the reply re-runs InitPvPInfo.
        InitPvPInfo();
        InitReset();
        InitPvPLeftNum();
        RequestPvPRank();
        // Sets the reset button and m_HideCoolBtn together once, so the per-frame ReSetBtn starts
        // from a matching cached state.
        ResetBtn1();
    }
    #endregion

    #region Call Back Function
    private void IBackBtnDelegate()
    {
        PanelManagerCtrl.BringIn("PVPStart_Panel",SwitchType.None);
    }
    private void BackBtnDelegate(GameObject tObj)
    {
        IBackBtnDelegate();
    }
    private void RequestPvPRank()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPRank());
    }

    void Update()
    {
        UpdateCoolDown();
    }

    /// <summary>
    /// Second step of a challenge: it runs after the server reports the game created and keeps the
    /// wait indicator up while the opponent is requested.
    /// </summary>
    private void OnCreatePVPRoom()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPOpponent());
    }

    private void OnFindOpponent()
    {
        PanelManagerCtrl.BringIn("PVPChooseOpponent_Panel",SwitchType.None);
    }

    private void onlinktoCardArray()
    {
        InitPvPInfo();
    }

    #endregion

    #region function
    private void InitPvPInfo()
    {
        m_NumItem.Set(PlayerInfomation.Instance.PVPRank);
        m_PVPRewardNum.text = string.Format(StringLoc.Loc("tPVPRewardNumr"), PlayerInfomation.Instance.PVPRewardNum);
        m_PVPHourNum.text = string.Format(StringLoc.Loc("tPVPRewardHour"), PlayerInfomation.Instance.PVPrewardHour);
    }

    private void InitPvPLeftNum()
    {
        // Both localized strings receive the same two arguments, remaining and maximum attempts;
        // only the wording changes once attempts run out.
        if (PlayerInfomation.Instance.pvpLeftNum>0)
        {
            m_RemainingLabel.text = string.Format(StringLoc.Loc("tPvPLeftNum01"), PlayerInfomation.Instance.pvpLeftNum,
                                                   GameEnum.PVPAttackNum);
        }
        else
        {
            m_RemainingLabel.text = string.Format(StringLoc.Loc("tPvPLeftNum02"), PlayerInfomation.Instance.pvpLeftNum,
                                               GameEnum.PVPAttackNum);
        }
        
        // The add-attempts button is refreshed here because its visibility depends on the same
        // remaining count.
        UpdateAddBtnDelegate();
    }

    private void InitReset()
    {
    }

    private void UpdateAddBtnDelegate()
    {
        // The button is shown only when no attempts remain, so buying is offered just when it is
        // needed.
        if (PlayerInfomation.Instance.pvpLeftNum > 0)
        {
            NGUITools.SetActive(m_AddBattleBtn.gameObject,false);
        }
        else
        {
            NGUITools.SetActive(m_AddBattleBtn.gameObject,true);
        }
    }

    private void UpdateCoolDown()
    {
        if (m_CooldownLabel != null)
        {
            // Rebuilt every frame from PvpNextTime, so the countdown advances without any timer of
            // its own.
            m_CooldownLabel.text = PlayerInfoDataTool.LeftTime02(PlayerInfomation.Instance.PvpNextTime);
        }
        ReSetBtn();
    }
    private void ReSetBtn()
    {
        // A next time already in the past means the cooldown is over, so there is nothing to reset
        // and the button is disabled; while the cooldown runs it is enabled.
        if (PlayerInfomation.Instance.PvpNextTime < SyncTime.GetSystemTimeLong())
        {
            if (!m_HideCoolBtn)
            {
                m_ResetBtn.isEnabled = false;
                m_HideCoolBtn = true;
            }	            
        }
        else
        {
            if (m_HideCoolBtn)
            {
                m_ResetBtn.isEnabled = true;
                m_HideCoolBtn = false;
            }
        }
    }
    private void ResetBtn1()
    {
        if (PlayerInfomation.Instance.PvpNextTime < SyncTime.GetSystemTimeLong())
        {
            m_ResetBtn.isEnabled = false;
            m_HideCoolBtn = true;
        }
        else
        {
            m_ResetBtn.isEnabled = true;
            m_HideCoolBtn = false;
        }
    }
    private void HistoryBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.BringIn("BattleHistory_Panel",SwitchType.None);
    }
    /// <summary> 自动挑战 </summary>
    private void AutoDelegate(GameObject tObj)
    {
        // The team is picked automatically: playable cards are sorted by Power, highest first, and
        // the first TeamMaxNum are kept. That team is re-sorted with CardSortAttackRange and sent
        // as two parallel lists, team slot indexes and bag slots, with -1 for an empty place. For
        // example, if TeamMaxNum were 5 and only 3 cards could battle, _Slot would be 0,1,2,3,4
        // and _Bagslot a,b,c,-1,-1.
        int _Type = GameEnum.BAG_CARD;
        int _BagNum = 5;
        vectorInt _Bagslot = new vectorInt();
        vectorInt _Slot = new vectorInt();
        List<CardInfo> tCanBat = PlayerInfoDataTool.CanBattleCards();
        /////////////////排序////////////////////
        tCanBat.Sort((a, b) => { return b.Power.CompareTo(a.Power); });
        List<CardInfo> tBatCards = new List<CardInfo>();
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            // Guards against fewer playable cards than team places; with none at all the team is
            // sent as all -1.
            if (i < tCanBat.Count)
            {
                tBatCards.Add(tCanBat[i]);
            }
        }
        tBatCards.Sort(CardTool.CardSortAttackRange);
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            int slot = i;
            _Slot.Add(slot);
            if (i < tBatCards.Count)
            {
                CardInfo tInfo = tBatCards[i];
                _Bagslot.Add(tInfo.bagSlot);
            }
            else
            {
                _Bagslot.Add(-1);
            }
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.linktoCardArray((uint)_Type, _Bagslot, (byte)_BagNum, _Slot, 0));
    }
    /// <summary> 排行榜 </summary>
    private void RankingBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.BringIn("PVPRank_Panel",SwitchType.None);
    }

    private void ArenaShopBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_PVP);
        // The panel is moved off screen rather than deactivated, so Update and the event handlers
        // keep running while the shop dialog is open.
        ShowPanel(false);
    }

    public void ShowPanel(bool flag)
    {
        if (flag)
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, -6000, 0);
        }
    }

    private void ReceiveBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPvpRankRward());
    }

    private void AddBattleBtnDelegate(GameObject tObj)
    {
        ShowPopUps();
    }

    private void ShowPopUps()
    {
        // Buying attempts is gated by VIP level; below it only the tip is shown and no
        // confirmation appears.
        if (!PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_ArenaAttackNum))
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_ArenaAttackNum);
            return;
        }

        string tContent = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_ArenaAttackNum);
        // The confirm text carries the price; the purchase request goes out only if the player
        // confirms in AddArenaBattleNum.
        PanelManagerCtrl.ShowConfirm(tContent, AddArenaBattleNum);
    }

    private void AddArenaBattleNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Confirm)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyPvpNum(0));
        }
    }

    private void ResetBtnDelegate(GameObject tObj)
    {
        // The cooldown-skip cost is shown in the prompt; ResetCD sends the request only on
        // confirm, and the server's reply comes back through onSkipPvPCooldown.
        string tContent = string.Format(StringLoc.Loc("tResetCD"), GameEnum.PVPResetCoolDownGold);
        PanelManagerCtrl.ShowConfirm(tContent, ResetCD);
    }

    private void ResetCD(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Confirm)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SkipPvPCooldownRequest());
        }
    }

    private void ChallengeBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        // First step of the challenge chain; the room-created event then runs OnCreatePVPRoom.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreatePvPGame());
    }

    private void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    private void On_NewCardMove(bool _Falg)
    {
        if (_Falg)
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            // Moves the panel off screen while the other view is up, the same approach as
            // ShowPanel but with a different offset.
            transform.localPosition = new Vector3(0, (-3000), 0);
        }
    }
    #endregion

}
