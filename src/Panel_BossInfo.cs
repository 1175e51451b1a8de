/*
 * Shows one world boss (health, weakness icons, drop reward, countdowns to start or end, and a
 * short leaderboard) and launches attacks on it. Start subscribes to MenuObject events and asks
 * the server for the boss list. onGetWorldBoss passes a boss record to Set, which fills the view
 * and stores m_BossInfo, then requests the top three ranks; onLeaderBoard draws them and hides the
 * wait indicator. Update reads m_BossInfo every frame for the countdowns and clears it to request
 * fresh data when the boss starts or ends. Each engage button picks an attack type and opens team
 * selection, and OnAddTeamToMine sends the attack with that type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 * 世界Boss 活动详细信息面板
 * **/
public class Panel_BossInfo : MonoBehaviour
{
    [SerializeField] private XUIButton m_backBtn;
    [SerializeField] private NGUITexture m_Icon;
    [SerializeField] private ModelUI m_ModelHolder;
    [SerializeField] private NGUILabel m_BossLevel;
    [SerializeField] private NGUILabel m_BossName;
    [SerializeField] private NGUILabel m_RemainHp;
    [SerializeField] private NGUISlider m_RemainHpBar;
    [SerializeField] private NGUILabel m_RemainTime;
    [SerializeField] private List<NGUISprite> m_WeakIcon;
    [SerializeField] private List<LeaderboardItem> m_LeaderboardItems;
    [SerializeField] private XUIButton m_RankButton;
    [SerializeField] private XUIButton m_CloseButton;
    [SerializeField] private XUIButton m_EngageBtn1;
    [SerializeField] private XUIButton m_EngageBtn2;
    [SerializeField] private XUIButton m_EngageBtn3;
    [SerializeField] private NGUILabel m_EngageLabel2;
    [SerializeField] private XUIButton m_Rule;
    [SerializeField] private XUIButton m_TopBtn;
    [SerializeField] private GameObject m_InfoObj;
    [SerializeField] private GameObject m_UnstartInfoObj;
    [SerializeField] private NGUILabel m_StartTime;
    [SerializeField] private XUIButton m_GuildRankBtn;

    [SerializeField] private BagShowItem m_Item;
    [SerializeField] private XUIButton m_ChangeBtn;

    /// <summary>
    /// Boss being shown; Update does nothing while it is null, which is the case before Set runs
    /// and again after Update asks for a refresh.
    /// </summary>
    SBossInfo m_BossInfo;
    /// <summary>
    /// Attack mode sent with KillBoss; each engage button sets it before team selection opens, and
    /// OnAddTeamToMine reads it later, when the team is confirmed.
    /// </summary>
    EBossAttackType m_eBossAttackType;
    /// <summary>
    /// Set while the boss has not yet started, so Update can catch the first frame after the start
    /// and refresh exactly once.
    /// </summary>
    bool SendBossFlag;

    void Start()
    {
        // Each MenuObject event and the back-key registration hooked here is unhooked in
        // OnDestroy.
        InputManager.Instance.Register(IBackDelegate);
        m_CloseButton.AddClickDelegate(ClickCloseDelegate);
        m_ChangeBtn.AddClickDelegate(ChangeDelegate);
        MenuObject.Instance.on_NewCardMove += On_NewCardMove;

        m_EngageBtn1.AddClickDelegate(EngageDelegate1);
        m_EngageBtn2.AddClickDelegate(EngageDelegate2);
        m_EngageBtn3.AddClickDelegate(EngageDelegate3);
        m_TopBtn.AddClickDelegate(TopDelegate);
        m_GuildRankBtn.AddClickDelegate(RankDelegate);
        // Defaults to a normal attack until an engage button picks another.
        m_eBossAttackType = new EBossAttackType(EBossAttackType.CHA_EBossAttackType_BossNormalAttak);

        if (m_backBtn != null)
        {
            m_backBtn.AddClickDelegate(BackDelegate);
        }

        // Rows stay blank until a leaderboard reply arrives.
        foreach (LeaderboardItem item in m_LeaderboardItems)
        {
            item.MakeEmpty();
        }

        MenuObject.Instance.onGetWorldBoss += onGetWorldBoss;
        MenuObject.Instance.onGetBossLeaderboard += onLeaderBoard;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        MenuObject.Instance.onUpdateRaidBossDropId += OnUpdateRaidBossDropId;

        // The ShowWait done here is matched by HideWait in onLeaderBoard, not by the boss list
        // reply.
        GetRaidBossData();
        Init();
    }
    void GetRaidBossData()
    {
        // 拉取BossList
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetBossList());
        PanelManagerCtrl.ShowWait();
    }

    void Init()
    {
        
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);
        MenuObject.Instance.onGetWorldBoss -= onGetWorldBoss;
        MenuObject.Instance.onGetBossLeaderboard -= onLeaderBoard;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.onUpdateRaidBossDropId -= OnUpdateRaidBossDropId;
        MenuObject.Instance.on_NewCardMove -= On_NewCardMove;
    }

    void Update()
    {
        if (m_BossInfo != null)
        {
            // 1. 已经开始、离结束还有一段时间
            if (SyncTime.GetLeftTime(m_BossInfo.startTime).TotalSeconds <= 0)
            {
                NGUITools.SetActive(m_InfoObj, true);
                NGUITools.SetActive(m_UnstartInfoObj, false);
                TimeSpan remainTime = SyncTime.GetLeftTime(m_BossInfo.endTime);
                // The flag was set by the not-started branch, so the boss has just begun: request
                // the list once and drop m_BossInfo so Update idles until Set brings fresh data.
                if (SendBossFlag)
                {
                    m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss"),
                      remainTime.Hours,
                      remainTime.Minutes,
                      remainTime.Seconds);
                    SendBossFlag = false;
                    CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetBossList());
                    PanelManagerCtrl.ShowWait();
                    m_BossInfo = null;
                    return;
                }
                else
                {
                    // A negative time to the end means the boss is over, which triggers the same
                    // refresh.
                    if(remainTime.TotalSeconds < 0)
                    {
                        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetBossList());
                        PanelManagerCtrl.ShowWait();
                        m_BossInfo = null;
                        return;
                    }
                }
                // Only the Hours, Minutes and Seconds parts of the TimeSpan are used; for example
                // 1 h 5 min 9 s left passes 1, 5 and 9 into the localized format.
                m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss"),
                     remainTime.Hours,
                     remainTime.Minutes,
                     remainTime.Seconds);
            }
            else
            {
                NGUITools.SetActive(m_InfoObj, false);
                NGUITools.SetActive(m_UnstartInfoObj, true);
                TimeSpan remainTime = SyncTime.GetLeftTime(m_BossInfo.startTime);
                m_StartTime.text = string.Format(StringLoc.Loc("fStartTimeBoss"),
                    remainTime.Hours,
                    remainTime.Minutes,
                    remainTime.Seconds);
                SendBossFlag = true;
            }
        }
    }
    /// <summary>
    /// Fills the view from a boss record; the monster table is looked up by bossID and the card
    /// table by monster.CardID, so both keys must exist.
    /// </summary>
    public void Set(SBossInfo bossInfo)
    {
        m_BossInfo = bossInfo;
        MonsterData monster = DataManager.Instance.MonsterData[bossInfo.bossID];
        CardData bossCard = DataManager.Instance.CardData[monster.CardID];

        // Below 20% the current HP turns red, otherwise gold; 150 of 1000 gives 0.15 and shows
        // red. The #,# format adds group separators, so 1234567 prints as 1,234,567.
        float hpRatio = (float)bossInfo.leftHP / (float)bossInfo.totalHP;
        if (hpRatio < 0.2f)
        {
            m_RemainHp.text = string.Format("[ff0000]{0:#,#}[-]/{1:#,#}", bossInfo.leftHP, bossInfo.totalHP);
        }
        else
        {
            m_RemainHp.text = string.Format("[ffcc33]{0:#,#}[-]/{1:#,#}", bossInfo.leftHP, bossInfo.totalHP);
        }

        m_RemainHpBar.sliderValue = (float)bossInfo.leftHP / (float)bossInfo.totalHP;

        int i = 0;
        // Each weakness parameter n picks sprite E{n}b in order, and icons past the parameter
        // count are disabled; 2 parameters with 4 icons fill slots 0 and 1 and hide 2 and 3.
        for (; i < monster.Param.Count; i++)
        {
            m_WeakIcon[i].spriteName = string.Format("E{0}b", monster.Param[i]);
        }
        for (; i < m_WeakIcon.Count; i++)
        {
            m_WeakIcon[i].enabled = false;
        }

        ResourceManager.LoadTexture(m_Icon, GameEnum.GetSmallIcon(monster.CardID));

        InitCost();

        m_BossName.text = string.Format("{0}", bossCard.Name);
        if (m_BossInfo.bossType.Get() == eBossType.BossTypeRaid)
        {
            m_BossName.text = string.Format("{0}", bossCard.Name);
        }
        m_BossLevel.text = string.Format(StringLoc.Loc("tLv"), monster.Level.ToString());
        InitDropReward();
    }
    /// <summary>
    /// Shows the item at PlayerInfomation.RaidBossDropIdIndex in this monster's raid boss drop
    /// list; a monster with no raid boss entry only logs its card id.
    /// </summary>
    void InitDropReward()
    {
        MonsterData monster = DataManager.Instance.MonsterData[m_BossInfo.bossID];
        if(DataManager.Instance.RaidBossData.ContainsKey(monster.Id))
        {
            int itemId = DataManager.Instance.RaidBossData[monster.Id].DropItemList[PlayerInfomation.Instance.RaidBossDropIdIndex];
            m_Item.Set(itemId, 0);
        }
        else
        {
            Debug.LogError("CardId" + monster.CardID);
        }
    }
    /// <summary>
    /// Redraws the reward whenever MenuObject reports a changed drop index.
    /// </summary>
    void OnUpdateRaidBossDropId()
    {
        InitDropReward();
    }
    void InitCost()
    {
        // The double-attack price comes from the constant GameEnum.DoubelEngageCost, so the label
        // does not depend on the boss.
        m_EngageLabel2.text = string.Format(StringLoc.Loc("UI_EngageDam2"), GameEnum.DoubelEngageCost);
    }
    void ClickRankDelegate(GameObject obj)
    {
    }
    /// <summary>
    /// Opens the reward-selection dialog for the same monster id InitDropReward reads; monsters
    /// without raid boss data do nothing.
    /// </summary>
    void ChangeDelegate(GameObject obj)
    {
        MonsterData monster = DataManager.Instance.MonsterData[m_BossInfo.bossID];
        if (DataManager.Instance.RaidBossData.ContainsKey(monster.Id))
        {
            PanelManagerCtrl.ShowDialog("SelectBossReward_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_SelectBossReward>("SelectBossReward_Dlg").Set(monster.Id);
        }
    }
    void ClickStartDelegate(GameObject obj)
    {
        SelectCard();
    }
    /// <summary>
    /// Confirm callback: only OK opens the energy dialog.
    /// </summary>
    void GoToEnergyAdd_Dlg(PopupEndResult res)
    {
        if (res == PopupEndResult.PopupResult_OK)
        {
            PanelManagerCtrl.ShowDialog("EnergyAdd_Dlg");
        }
    }
    void On_CombatStart(int mapID)
    {
        PanelManagerCtrl.DestroyDialog("BossInfo_Dlg");
    }
    /// <summary>
    /// Running out of challenge times only moves the panel back on screen; any other error closes
    /// the boss dialog, reactivates the current panel and moves to the quest panel.
    /// </summary>
    void On_KillBossResultIsFailed(EServerErrorType result)
    {
        if (result.Get() == EServerErrorType.CHA_EServerErrorType_NotEnoughPvPChallengeTimes)
        {
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            PanelManagerCtrl.DestroyDialog("BossInfo_Dlg");
            PanelManagerCtrl.CurrentPanel.gameObject.SetActive(true);
            PanelManagerCtrl.BringIn("Quest_Panel", SwitchType.Move);
        }
    }
    void ClickCloseDelegate(GameObject obj)
    {
        PanelManagerCtrl.BringIn("PVEHome_Panel", SwitchType.None);
        Panel_Top.Instance.ShowBottom(true);
    }
    /// <summary>
    /// Sends KillBoss with an empty card list and an empty member card, unlike OnAddTeamToMine,
    /// which sends the chosen team.
    /// </summary>
    void On_SelectFriend(PlayerInfo info)
    {
        vectorPvPAttackCard pvpcard = new vectorPvPAttackCard();
        PlayerInfomation.Instance.MapID = 0;
        SMemberCard memberCard = new SMemberCard();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.KillBoss(
            m_BossInfo.dbID,
            memberCard,
            m_eBossAttackType,
            pvpcard));
        PanelManagerCtrl.ShowWait();
    }
    /// <summary>
    /// The boss dialog is closed whichever button was pressed; OK goes to the mall, any other
    /// result to the card home panel.
    /// </summary>
    void GoToDisciples(PopupEndResult res)
    {
        PanelManagerCtrl.DestroyDialog("BossInfo_Dlg");
        PanelManagerCtrl.CurrentPanel.gameObject.SetActive(true);
        if (res == PopupEndResult.PopupResult_OK)
        {
            PanelManagerCtrl.BringIn("Mall_Panel", SwitchType.Move);
            return;
        }
        PanelManagerCtrl.BringIn("CardHome_Panel", SwitchType.Move);
    }

    /// <summary>
    /// With no attempts left, offers to buy more instead of attacking; otherwise the attack type
    /// must be set before team selection opens, because OnAddTeamToMine reads it on confirm.
    /// </summary>
    private void EngageDelegate1(GameObject fObject)
    {
        if (PlayerInfomation.Instance.BossLeftNum <= 0)
        {
            OnPopUp();
        }
        else
        {
            m_eBossAttackType.Set(EBossAttackType.CHA_EBossAttackType_BossNormalAttak);
            ClickStartDelegate(fObject);
        }
    }
    #region 选卡
    /// <summary>
    /// Team selection starts from an empty deck, and its confirm callback OnAddTeamToMine sends the
    /// attack.
    /// </summary>
    void SelectCard()
    {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet team = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        team.Set(new DeckInfo());
        team.onButtondelegate += OnAddTeamToMine;
    }
    /// <summary>
    /// Only filled positions among the first TeamMaxNum are sent, each as a card-bag slot; cards in
    /// positions 0 and 2 send two entries. MapID is zeroed before the request, and the deck is
    /// saved as the default team after it.
    /// </summary>
    void OnAddTeamToMine(DeckInfo pDeckInfo)
    {
        vectorPvPAttackCard pvpcard = new vectorPvPAttackCard();
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (pDeckInfo.GetCard(i) != null)
            {
                SPvPAttackCard tmpPvPAttackCard = new SPvPAttackCard();
                tmpPvPAttackCard.bagID = (byte)GameEnum.BAG_CARD;
                tmpPvPAttackCard.slot = (uint)pDeckInfo.GetCard(i).bagSlot;
                pvpcard.Add(tmpPvPAttackCard);
            }
        }
        PlayerInfomation.Instance.MapID = 0;
        SMemberCard memberCard = new SMemberCard();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.KillBoss(
            m_BossInfo.dbID,
            memberCard,
            m_eBossAttackType,
            pvpcard));
        PanelManagerCtrl.ShowWait();
        CardTool.SaveDefaultTeam(pDeckInfo);
    }

    #endregion

    /// <summary>
    /// Same flow as EngageDelegate1, with the double attack type.
    /// </summary>
    private void EngageDelegate2(GameObject fObject)
    {
        if (PlayerInfomation.Instance.BossLeftNum <= 0)
        {
            OnPopUp();
        }
        else
        {
            m_eBossAttackType.Set(EBossAttackType.CHA_EBossAttackType_BossDoubleAttak);
            ClickStartDelegate(fObject);
        }
    }
    /// <summary>
    /// Set must follow ShowDialog directly, because Panel_BossRank's Start requests data for
    /// m_BossInfo.dbID.
    /// </summary>
    void TopDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("BossRank_Dlg");
        Panel_BossRank rank = PanelManagerCtrl.GetDialogComponent<Panel_BossRank>("BossRank_Dlg");
        rank.Set(m_BossInfo);
    }
    void BackDelegate(GameObject tObj)
    {
        IBackDelegate();
    }
    /// <summary>
    /// The back key and the back button both lead to the PVP start panel.
    /// </summary>
    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("PVPStart_Panel", SwitchType.None);
    }
    void RankDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("BossGuildRank_Dlg");
        Panel_BossGuildRank rank = PanelManagerCtrl.GetDialogComponent<Panel_BossGuildRank>("BossGuildRank_Dlg");
        rank.Set(m_BossInfo);
    }

    /// <summary>
    /// Same flow as EngageDelegate1, with the skill attack type.
    /// </summary>
    private void EngageDelegate3(GameObject fObject)
    {
        if (PlayerInfomation.Instance.BossLeftNum <= 0)
        {
            OnPopUp();
        }
        else
        {
            m_eBossAttackType.Set(EBossAttackType.CHA_EBossAttackType_BossSkillAttak);
            ClickStartDelegate(fObject);
        }
    }

    /// <summary>
    /// Without the VIP privilege for buying attempts only a tip appears; otherwise a confirm
    /// showing the price calls AddBossNum.
    /// </summary>
    void OnPopUp()
    {
        if(!PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BossBuyNum))
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BossBuyNum);
            return;
        }

        string Str = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BossBuyNum);
        PanelManagerCtrl.ShowConfirm(Str, AddBossNum);
    }

    /// <summary>
    /// Only OK sends the purchase, with the wait indicator shown first.
    /// </summary>
    void AddBossNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.PopupResult_OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyBossNum(0));
        }
    }

    /// <summary>
    /// Set runs first because the leaderboard request reads m_BossInfo.dbID; it asks for the Top
    /// board, ranks 1 to 3.
    /// </summary>
    void onGetWorldBoss(SBossInfo info)
    {
        Set(info);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossLeaderboard(new ELeaderboardType(ELeaderboardType.ELeaderboardType_Top), m_BossInfo.dbID, 1, 3));
    }

    /// <summary>
    /// Every row but the last shows a top entry, or is blanked if the reply has none; the last row
    /// shows the player's own rank, nickname and damage. With four rows and two entries, rows 0 and
    /// 1 are filled, row 2 is blank and row 3 is the player.
    /// </summary>
    void onLeaderBoard(ELeaderboardType leaderboardType,
        vectorPvPLeaderBoardInfos leadboard,
        int rank,
        int bossAttackHP)
    {
        PanelManagerCtrl.HideWait();
        for (int i = 0; i < m_LeaderboardItems.Count - 1; i++)
        {
            if (i < leadboard.Count)
            {
                SPvPLeaderBoardInfo item = leadboard[i] as SPvPLeaderBoardInfo;
                m_LeaderboardItems[i].Set(item.rank, item.nickname, item.score.ToString());
            }
            else
            {
                m_LeaderboardItems[i].MakeEmpty();
            }
        }
        m_LeaderboardItems[m_LeaderboardItems.Count - 1].Set(
            rank,
            PlayerInfomation.Instance.NickName,
            bossAttackHP.ToString());
    }

    void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    /// <summary>
    /// Hides by moving the panel far off screen instead of deactivating it, so the object stays
    /// active and Update keeps running.
    /// </summary>
    public void ShowPanel(bool _FLag)
    {
        if (_FLag)
        {
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(-6000, -6000, 0);
        }
    }

    /// <summary>
    /// Same off-screen hiding for the new-card event, offset on the y axis only.
    /// </summary>
    void On_NewCardMove(bool _Flag)
    {
        if (_Flag)
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, -6000, 0);
        }
    }
}
