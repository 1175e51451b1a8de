/*
 * Shows a summary of the player's account in a dialog and routes its buttons either to purchase
 * flows or to other dialogs. Start wires the button clicks, subscribes to MenuObject events and
 * sends a request to the server, then fills every label once through Init. OnDestroy removes each
 * handler that Start added. Update redraws the clock and both energy countdowns every frame; one
 * countdown reads NextTime, which CalEnergy rewrites whenever energy changes. Purchase buttons
 * check the VIP permission, show a confirm popup, and send a buy request only on confirm; most
 * navigation buttons destroy this dialog before opening another.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Panel_PlayerInformation : MonoBehaviour
{  	
    [SerializeField]
    NGUILabel m_ServerName;
    [SerializeField]
    NGUILabel m_PlayerID;
    [SerializeField]
    NGUILabel m_Level;
    [SerializeField]
    NumItem m_VipLv;
    [SerializeField]
    XUIButton m_VipAddBtn;
    [SerializeField]
    XUIButton m_PermissionViewBtn;
    [SerializeField]
    NGUILabel m_Energy;
    [SerializeField]
    XUIButton m_EnergyAddBtn;
    [SerializeField]
    NGUILabel m_OnePointTime;
    [SerializeField]
    NGUILabel m_AllTime;
    [SerializeField]
    NGUILabel m_Coin;
    [SerializeField]
    XUIButton m_AddCoinBtn;
    [SerializeField]
    NGUILabel m_Gold;
    [SerializeField]
    XUIButton m_AddGoldBtn;
    [SerializeField]
    NGUILabel m_SkillPoint;
    [SerializeField]
    XUIButton m_SkillHelpBtn;
    [SerializeField]
    NGUILabel m_Boss;
    [SerializeField]
    XUIButton m_BossAddBtn;

    [SerializeField]
    NGUILabel m_ArenaCD;
    [SerializeField]
    XUIButton m_ArenaCDADDBtn;
    [SerializeField]
    NGUILabel m_Demon;
    [SerializeField]
    XUIButton m_DemonLookBtn;
    [SerializeField]
    NGUILabel m_MonthlyCard;
    [SerializeField]
    XUIButton m_MonthlyCardAddBtn;
    [SerializeField]
    NGUILabel m_UTC;
    [SerializeField]
    XUIButton m_CloseBtn;
    [SerializeField]
    NGUILabel m_ArenaMoney;
    [SerializeField]
    NGUILabel m_LIslandMoney;
    [SerializeField]
    NGUILabel m_RaidBossMoney;

    [SerializeField]
    NGUISlider m_Exp;

    [SerializeField]
    NGUILabel m_ExpText;

    [SerializeField]
    NGUILabel m_GuildName;

    /// <summary>
    /// Each MenuObject subscription here is mirrored in OnDestroy; otherwise the singleton's events
    /// would keep delegates that point at this destroyed component.
    /// </summary>
    void Start()
    {
        m_VipAddBtn.AddClickDelegate(VipBtnDelegate);
        m_PermissionViewBtn.AddClickDelegate(PermissionViewBtnDelegate);
        m_EnergyAddBtn.AddClickDelegate(EnergyAddBtnDelegate);
        m_AddCoinBtn.AddClickDelegate(AddCoinBtnDelegate);
        m_AddGoldBtn.AddClickDelegate(AddGoldBtnDelegate);
        m_SkillHelpBtn.AddClickDelegate(SkillHelpBtnDelegate);
        m_BossAddBtn.AddClickDelegate(BossAddBtnDelegate);
        m_ArenaCDADDBtn.AddClickDelegate(ArenaCDADDBtnDelegate);
        m_DemonLookBtn.AddClickDelegate(DemonLookBtnDelegate);
        m_MonthlyCardAddBtn.AddClickDelegate(MonthlyCardAddBtnDelegate);
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        MenuObject.Instance.onEnergyUpdate += onEnergyUpdate;
        MenuObject.Instance.onMoneyUpdate += onMoneyUpdate;
        MenuObject.Instance.onUpdateBossLeftNum += onUpdateBossLeftNum;
        MenuObject.Instance.OnUpdatePvpLeftNum += InitPvPLeftNum;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        MenuObject.Instance.onCloseDlg += OnCloseDlg;
        MenuObject.Instance.onGetMaxHopeBuyNum += GetMaxHopeBuyNumResult;
        // The reply is delivered through onGetMaxHopeBuyNum, which is subscribed just above, so
        // the handler is in place before the request goes out.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetMaxHopeBuyNumReq());
        Init();
        CalEnergy();
    }
    
    void OnDestroy()
    {
        MenuObject.Instance.onGetMaxHopeBuyNum -= GetMaxHopeBuyNumResult;
        MenuObject.Instance.onEnergyUpdate -= onEnergyUpdate;
        MenuObject.Instance.onMoneyUpdate -= onMoneyUpdate;
        MenuObject.Instance.onUpdateBossLeftNum -= onUpdateBossLeftNum;
        MenuObject.Instance.OnUpdatePvpLeftNum -= InitPvPLeftNum;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.onCloseDlg -= OnCloseDlg;
    }
    /// <summary>
    /// Runs every frame, so the server-synced clock and the energy timers tick live; fields are
    /// zero-padded to two digits, e.g. 9:05:03 becomes "09:05:03".
    /// </summary>
    void Update()
    {
		var date = SyncTime.GetSystemTime();
		m_UTC.text = string.Format("{0:00}:{1:00}:{2:00}", date.Hour, date.Minute,date.Second);

        onEnergyTimeUpdate();
        onEnergyTimeUpdate1();
    }

    private void GetMaxHopeBuyNumResult()
    {
    }

    
    /// <summary>
    /// Destroys the dialog by this object's name, while the button handlers use the literal
    /// "PlayerInformation_Dlg".
    /// </summary>
    void OnCloseDlg()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// Shows the time until energy is full; a NextTime of 0 means CalEnergy found energy already
    /// full, so all three fields read zero.
    /// </summary>
    void onEnergyTimeUpdate1()
    {
        if (m_AllTime != null)
        {
            if (NextTime==0)
            {
                m_AllTime.text = string.Format(StringLoc.Loc("tLeftTime03"), 0, 0, 0);
            }
            else
            {
                m_AllTime.text = PlayerInfoDataTool.LeftTime03(NextTime);
            }
        }
    }

    /// <summary>
    /// Sets NextTime to the moment energy reaches its maximum, or to 0 when energy is already at or
    /// above the maximum.
    /// </summary>
    private void CalEnergy()
    {
        if (PlayerInfomation.Instance.EnergyMax <= PlayerInfomation.Instance.Energy)
        {
            NextTime = 0;
            return;
        }
        int tRecover = PlayerInfomation.Instance.EnergyMax - PlayerInfomation.Instance.Energy;
        if (tRecover==0)
        {
            return;
        }
        // The next single point arrives at EnergyUpdateTime, so only the remaining points after it
        // are counted. Each is worth the base interval minus the VIP reduction, times 60. Example:
        // max 100 and energy 97 give 3, then (3-1)*6*60 = 720 for an interval of 6. VIPnewVIPData
        // must have an entry for the current VIP level.
        tRecover = (tRecover - 1) * (GameEnum.RecoveryOneHopeSecond - DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].SecondsReply) * 60;
        NextTime = tRecover + (int)PlayerInfomation.Instance.EnergyUpdateTime;
    }
    /// <summary>
    /// 0 means energy is full; otherwise it is EnergyUpdateTime plus the extra recovery time, and
    /// onEnergyTimeUpdate1 reads it every frame.
    /// </summary>
    private int NextTime;

    /// <summary>
    /// Level, experience, VIP, soul, the three side currencies, collection count, monthly card and
    /// guild are set only here. They keep their opening values while the dialog stays open; only
    /// energy, money, boss and PvP counts are refreshed by events.
    /// </summary>
    void Init()
    {
        m_PlayerID.text = string.Format(StringLoc.Loc("fPlayerID"), PlayerInfomation.Instance.NickName);
        m_PlayerID.FitLabel();
        m_ServerName.text = string.Format(StringLoc.Loc("fServerName"), PlayerInfomation.Instance.ServerName);
        m_ServerName.FitLabel();
        OnUpdateLV();


        onVipUpdate();
        onEnergyUpdate();
        onMoneyUpdate();
        OnArenaMoney();
        OnLostIsland();
        OnRaidBoss();
        onSoulUpdate();
        onUpdateBossLeftNum();
        InitPvPLeftNum();
        onDemon();
        onMonthlyCard();
        InitGuildName();
     
    }

    /// <summary>
    /// A null clan and a clan with an empty name both show the grey no-guild text; only a non-empty
    /// name uses tGuildN1.
    /// </summary>
    void InitGuildName()
    {
        if (PlayerInfomation.Instance.Clan != null)
        {
            if (PlayerInfomation.Instance.Clan.ClanName.Length != 0)
            {
                m_GuildName.text = string.Format(StringLoc.Loc("tGuildN1"), PlayerInfomation.Instance.Clan.ClanName);
            }
            else
            {
                m_GuildName.text = string.Format(StringLoc.Loc("tNoGuild"));
                m_GuildName.color = Color.grey;
            }
        }
        else
        {
            m_GuildName.text = string.Format(StringLoc.Loc("tNoGuild"));
            m_GuildName.color = Color.grey;
        }
        m_GuildName.FitLabel();
    }

    void OnUpdateLV()
    {
        m_Level.text = string.Format(StringLoc.Loc("fLV"), PlayerInfomation.Instance.Level);
        // Float division, so 150 of 600 gives 0.25. A NeedExp of 0 produces infinity or NaN, not
        // an exception.
        m_Exp.sliderValue = (float)PlayerInfomation.Instance.EXP / (float)PlayerInfomation.Instance.NeedExp;
        m_ExpText.text = string.Format(StringLoc.Loc("fExpText"), PlayerInfomation.Instance.EXP, PlayerInfomation.Instance.NeedExp);
    }


    /// <summary>
    /// The buy button appears only when no attempts are left (zero or below), e.g. "0/max" shows it
    /// and "1/max" hides it.
    /// </summary>
    void onUpdateBossLeftNum()
    {
        m_Boss.text = string.Format(StringLoc.Loc("fBoss"), PlayerInfomation.Instance.BossLeftNum, GameEnum.BossLeftNumMax);
        if (PlayerInfomation.Instance.BossLeftNum <= 0)
        {
            NGUITools.SetActive(m_BossAddBtn.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_BossAddBtn.gameObject, false);
        }
    }
    void OnArenaMoney()
    {
		m_ArenaMoney.text = PlayerInfomation.Instance.pvpMoney.ToString();

    }
    void OnLostIsland()
    {
        m_LIslandMoney.text = PlayerInfomation.Instance.LostIslandMoney.ToString();
    }
    void OnRaidBoss()
    {
        m_RaidBossMoney.text = PlayerInfomation.Instance.BossMoney.ToString();
    }
    void onVipUpdate()
    {
        m_VipLv.Set(PlayerInfomation.Instance.VIPLevel);
    }

    void onSoulUpdate()
    {
        m_SkillPoint.text = PlayerInfomation.Instance.Soul.ToString();
    }
    /// <summary>
    /// Card type 2 uses the tMonthlycardForever text. Any other type shows the days left, with
    /// negative counts shown as 0.
    /// </summary>
    void onMonthlyCard()
    {
        if (PlayerInfomation.Instance.GoldMonthCardType.Get() == 2)
        {
            m_MonthlyCard.text = string.Format(StringLoc.Loc("tMonthlycardForever"));
        }
        else
        {
			if (PlayerInfomation.Instance.GoldMonthCardLeftDay<0)
			{
				m_MonthlyCard.text = string.Format(StringLoc.Loc("tMonthlycard"),0);
				
			}
			else
			{
				m_MonthlyCard.text = string.Format(StringLoc.Loc("tMonthlycard"),PlayerInfomation.Instance.GoldMonthCardLeftDay);
			}

        }
    }

    /// <summary>
    /// Builds the "owned / total" collection count. Both sets are keyed by CardRealID, so cards
    /// sharing a real ID count once. For example, owning two cards with the same real ID plus one
    /// fragment counts as 1.
    /// </summary>
    void onDemon()
    {
        
        //实际拥有数
        Dictionary<int, int> tTempData = new Dictionary<int, int>();
        foreach (var vInfo in PlayerInfomation.Instance.CardData)
        {
            CardInfo tCard = vInfo.Value;
            if (tCard.IsFragment == true)
                continue;
            int tRealID = CardTool.CardRealID(tCard);
            if (tTempData.ContainsKey(tRealID) == false)
            {
                // Only the key matters here; the dictionary serves as a set, and only its Count is
                // read below.
                tTempData.Add(tRealID, tRealID);
            }
        }
       
        //全数
        Dictionary<int, int> tTempData1 = new Dictionary<int, int>();
        foreach (var vInfo in DataManager.Instance.CardData)
        {
            int idx = vInfo.Key;
            var tCard = vInfo.Value;
            int tRealID = CardTool.CardRealID(tCard);
            // Only the first static card with a given real ID that passes IsAppear is kept. Cards
            // that IsAppear rejects are not counted in the total.
            if (tTempData1.ContainsKey(tRealID) == false && CardTool.IsAppear(tCard.Id))
            {
                tTempData1.Add(tRealID, idx);
            }
        }



        m_Demon.text = string.Format(StringLoc.Loc("tDomon"), tTempData.Count, tTempData1.Count);
    }

    /// <summary>
    /// Same rule as the boss count: the buy button is shown only once PvP attempts reach zero or
    /// below.
    /// </summary>
    void InitPvPLeftNum()
    {
        m_ArenaCD.text = string.Format(StringLoc.Loc("fArenaCD"), PlayerInfomation.Instance.pvpLeftNum, GameEnum.PVPAttackNum);
        if (PlayerInfomation.Instance.pvpLeftNum <= 0)
        {
            NGUITools.SetActive(m_ArenaCDADDBtn.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_ArenaCDADDBtn.gameObject, false);
        }
    }
    void onMoneyUpdate()
    {
        m_Gold.text = PlayerInfomation.Instance.Gold.ToString();
        m_Coin.text = PlayerInfomation.Instance.Coin.ToString();
    }
    /// <summary>
    /// When energy is full, shows the per-point interval after the VIP reduction, clamped at 0,
    /// e.g. 6 gives "00:06:00". Otherwise it counts down to EnergyUpdateTime.
    /// </summary>
    void onEnergyTimeUpdate()
    {
        if (PlayerInfomation.Instance.Energy >= PlayerInfomation.Instance.EnergyMax)
        {
            int ret = GameEnum.RecoveryOneHopeSecond - DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].SecondsReply;
            m_OnePointTime.text = string.Format("00:0{0}:00", ret > 0 ? ret : 0);
        }
        else
        {
            string ret = SyncTime.Now.ToString("HH:mm");
            int recNum = PlayerInfomation.Instance.EnergyMax - PlayerInfomation.Instance.Energy;
            var span = SyncTime.GetLeftTime(PlayerInfomation.Instance.EnergyUpdateTime);
            // A negative span means the update time has already passed locally and has not yet
            // been replaced, so the display holds at zero instead of showing negative values.
            if (span.TotalSeconds < 0)
            {
                ret = "00:00:00";
            }
            else
            {
                ret = string.Format("{0:00}:{1:00}:{2:00}", span.Hours, span.Minutes, span.Seconds);
            }
            m_OnePointTime.text = ret;
        }
    }

    /// <summary>
    /// Recomputing NextTime here keeps the time-to-full countdown in step with each energy change
    /// pushed by MenuObject.
    /// </summary>
    void onEnergyUpdate()
    {
        m_Energy.text = PlayerInfomation.Instance.Energy.ToString() + "/" + PlayerInfomation.Instance.EnergyMax.ToString();
        CalEnergy();
    }

    void VipBtnDelegate(GameObject tObj)
    {
    }

    /// <summary>
    /// ShowDialog must come before GetDialogComponent, since the component is looked up under the
    /// name of the dialog just opened; this dialog's name is then passed to its Set.
    /// </summary>
    void PermissionViewBtnDelegate(GameObject tObj)//查看vip
    {
        PanelManagerCtrl.DestroyDialog("PlayerInformation_Dlg");
        PanelManagerCtrl.ShowDialog("VIPInfo_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_VIPInfo>("VIPInfo_Dlg").Set("PlayerInformation_Dlg");
    }

    void EnergyAddBtnDelegate(GameObject tObj)//买希望
    {
        OnPopUpEnergy();
    }

    /// <summary>
    /// Without the VIP permission for buying energy, only a tip is shown. Otherwise the cost text
    /// is built and AddHopeNum is handed to the confirm popup as its callback.
    /// </summary>
    private void OnPopUpEnergy()
    {
        if (PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum) == false)
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum);
            return;
        }
        var buyStr = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum);
        PanelManagerCtrl.ShowConfirm(buyStr, AddHopeNum);
    }

    /// <summary>
    /// Any result other than Confirm does nothing. On confirm, the wait indicator is shown before
    /// the buy request is sent.
    /// </summary>
    private void AddHopeNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Confirm)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyHopeReq());
        }
    }

    void AddCoinBtnDelegate(GameObject tObj)//买金钱
    {
        PanelManagerCtrl.DestroyDialog("PlayerInformation_Dlg");
        PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
    }

    void AddGoldBtnDelegate(GameObject tObj)//冲钱
    {
        PanelManagerCtrl.DestroyDialog("PlayerInformation_Dlg");
        PanelManagerCtrl.ShowDialog("Recharge_Dlg");
    }

    void SkillHelpBtnDelegate(GameObject tObj)//技能   
    {
        PanelManagerCtrl.DestroyDialog("PlayerInformation_Dlg");
        PlayerInfoDataTool.OpenMainPVEUI(2, true);
    }

    void BossAddBtnDelegate(GameObject tObj)//buyBoss
    {
        OnPopUp();
    }

    /// <summary>
    /// Same permission, confirm and callback flow as OnPopUpEnergy, but for boss attempts, ending
    /// in AddBossNum.
    /// </summary>
    private void OnPopUp()
    {
        if (PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BossBuyNum) == false)
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BossBuyNum);
            return;
        }
        var buyStr = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BossBuyNum);
        PanelManagerCtrl.ShowConfirm(buyStr, AddBossNum);
    }

    private void AddBossNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Confirm)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyBossNum(0));
        }
    }

    void ArenaCDADDBtnDelegate(GameObject tObj)//buyArena
    {
        ShowPopUps();
    }

    /// <summary>
    /// Same flow for arena attempts, with AddArenaBattleNum as the confirm callback.
    /// </summary>
    void ShowPopUps()
    {
        if (PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_ArenaAttackNum) == false)
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_ArenaAttackNum);
            return;
        }
        string buyStr = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_ArenaAttackNum);
        PanelManagerCtrl.ShowConfirm(buyStr, AddArenaBattleNum);
    }

    void AddArenaBattleNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Confirm)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyPvpNum(0));
        }
    }

    void DemonLookBtnDelegate(GameObject tObj)//图鉴
    {
        PanelManagerCtrl.DestroyDialog("PlayerInformation_Dlg");
        PanelManagerCtrl.BringIn("CardAllTeam_Panel", SwitchType.None);
    }

    void MonthlyCardAddBtnDelegate(GameObject tObj)//购买月卡
    {
        PanelManagerCtrl.DestroyDialog("PlayerInformation_Dlg");
        PanelManagerCtrl.ShowDialog("Recharge_Dlg");
    }

    void CloseBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog("PlayerInformation_Dlg");
    }

    /// <summary>
    /// Gold-shortage handling is delegated entirely to PlayerInfoDataTool.
    /// </summary>
    private void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }
}
