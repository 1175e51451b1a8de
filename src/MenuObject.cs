/*
 * One lazily created object holds a C# event for each server result or UI signal, so reply
 * handlers and panels never reference each other directly. Raising an event with no handler
 * attached does nothing. A few raisers add their own work: counting touchstone buys, capping that
 * count, logging out and changing scene, reporting a server merge as a login status, and falling
 * back to PlayerInfoDataTool on coin or gold shortages. Many events share a delegate type by
 * signature, so a delegate's parameter names often differ from what the event carries. Handlers
 * run synchronously, in the order they were added, on the raiser's thread.
 */
using System.Collections.Generic;

/// <summary>
/// Event hub between the server reply handlers and the menus. Each On_X call raises the event onX
/// (a few are named otherwise) with the same arguments; panels subscribe in Start and remove their
/// handlers in OnDestroy. The data itself is kept in PlayerInfomation by the reply handlers.
/// </summary>
public class MenuObject
{
    /// <summary>
    /// Built on the first read of Instance and kept afterwards. Every raiser and subscriber must go
    /// through Instance, or they would hold separate sets of events.
    /// </summary>
    static MenuObject s_Instance;
    public static MenuObject Instance
    {
        get
        {
            // The null test makes creation lazy: the first caller builds the hub, and later
            // callers get the same object, so handlers added before any raise are kept.
            if (s_Instance == null)
                s_Instance = new MenuObject();
            return s_Instance;
        }
    }

    /// <summary>Scene that On_LogOutGame returns to: the start scene (Start_Panel, login).</summary>
    public const string StartScene = "Menu_Start";

    // One delegate type per signature; an on_X type is named after one of the events using it.
    public delegate void voidDelegate();
    /// <summary>
    /// This is a shared bool signature. The flag means show for onHide, win for Fight5 results,
    /// success for repeat actions and loadStart for logout, so read each event's raiser to know its
    /// meaning.
    /// </summary>
    public delegate void boolDelegate(bool value);
    /// <summary>
    /// This is a shared long signature. It carries mail, report, member, clan, player, boss, mine
    /// or invite IDs depending on the event.
    /// </summary>
    public delegate void longDelegate(long id);
    public delegate void on_AddExpeditionData(SExpeditionReset expeditionData);
    public delegate void on_AgainSelectCardInExpeditionTask(CardInfo pInfo);
    public delegate void on_BuyCoinResult(SBuyCoinData buyData);
    public delegate void on_ChatResponse(ChatMessage msg);
    public delegate void on_ClanMember(GuildMemberInfo member);
    public delegate void on_CreateIslandGameOk(vectorItemInfos cardVec);
    public delegate void on_exploreMineResult(vectorMineHoleSimpleInfo mineIDList);
    public delegate void on_FriendAgainSelectCardInExpeditionTask(PlayerInfo pInfo);
    public delegate void on_FurnanceEquipList(MapSFurnanceEquipInfo furnaceEquipList);
    public delegate void on_GetActivityShopData(MapEventShop eventShopItems);
    public delegate void on_GetExpeditionRewardResult(itemInfoSimple reward);
    public delegate void on_GetIslandRewardResult(vectorRewardItems rewardVec);
    public delegate void on_GetLeaderboardDetailInfoResult(SLeaderBoardDetailInfo leaderboardDetailInfo);
    public delegate void on_GetRandomFriendList(List<PlayerInfo> playerList);
    /// <summary>
    /// OnAddNewEliteBossNotify and onUpdateBossInfo also use this type, and each passes one
    /// SBossInfo.
    /// </summary>
    public delegate void on_GetWorldBoss(SBossInfo bossInfo);
    public delegate void on_GuildMyst_FightInfo(GuildMyst_FightInfo data);
    public delegate void on_GuildMyst_GetRankList_Guild_Succeed(vectorGuildMyst_GuildRank data);
    public delegate void on_GuildMyst_GetRankList_GuildMember_Succeed(vectorGuildMyst_GuildMemberRank data);
    public delegate void on_GuildMyst_GetRankList_Self_Succeed(vectorGuildMyst_SelfRank data);
    public delegate void on_GuildMyst_SearchOpponent_Succeed(GuildMyst_Opponent opponent);
    public delegate void on_LocUpdateExpeditionTask(SExpeditionTask taskData);
    public delegate void on_MissionUpdate(SDailyMissionTrackInfo missionTrackInfo);
    public delegate void on_RecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite);
    public delegate void on_RequestClanHistory(vectorGuildDynamicInfos infos);
    public delegate void on_RequestClanMarket(vectorGuildAuctionItems itemArray);
    public delegate void on_RequestMineHolePvPOpponent(vectoPvPOpponentInfos infoVec);
    public delegate void on_RequestShopBoxData(mapIntInt boxData);
    /// <summary>
    /// This is the shared single-int signature. Besides island card slots, it carries skill IDs,
    /// mission IDs, levels, map IDs, counts, money, score IDs and total exp for the events that use
    /// it.
    /// </summary>
    public delegate void on_ReviveIslandCardResult(int slot);
    public delegate void on_SearchClanList(List<GuildInfo> guildList);
    /// <summary>
    /// onAcceptExpeditionResult also uses this type, passing the server's error code for accepting
    /// an expedition.
    /// </summary>
    public delegate void on_SellItem(EServerErrorType result);
    public delegate void on_UpdateCriteriaProgress(CriteriaProgress criteriaProgress);
    public delegate void on_UpdateGuildExpedition(SGuildExpeditionTask guildExpedition);
    public delegate void on_updateMineInviteInfo(MineHoleInviteInfo inviteInfo);
    public delegate void on_UpdatePlayerBossInfo(SPlayerBossInfo playerBossInfo);
    public delegate void stringDelegate(string text);
    public delegate void on_AcceptInviteForMineHoleResult(long ID, string account);
    public delegate void on_BuyItemSuccAck(SBuyItemInfo info, VecItemInfoSimple cardVec);
    public delegate void on_ClanPveLeaderBoardRequestOk(int pveMapID, vectorGuildPveRankings rankings);
    public delegate void on_ClanUpdate(GuildProperty info, vectorGuildMemberInfos memberDataInfos);
    /// <summary>
    /// Reused for any two-int result: day and index for half-price buys, map and reward for star
    /// rewards, and sell and time money when a hire card is unset.
    /// </summary>
    public delegate void on_CompleteAchievement(int achievementID, int rewardID);
    public delegate void on_EquipComposeResult(int desEquipID, long equipUUID);
    public delegate void on_Fight5_GetRankings(bool flag, vectorFight5_RankingsList rankingsList);
    /// <summary>
    /// onGetEliteBossListResult reuses this type with the same two maps, in the same order.
    /// </summary>
    public delegate void on_GetBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap);
    public delegate void on_GetFunctionMonthCardData(MapVipFunctionMonthCard functionMonthCardDataMap, mapIntInt getRecMap);
    /// <summary>
    /// onsubtractEquipComposeTimeResult also uses this type, with the int holding minutes instead
    /// of an equip ID.
    /// </summary>
    public delegate void on_GetFurnanceEquipResult(long uuid, int value);
    public delegate void on_GetGuildBossResult(SBossInfo bossInfo, SPlayerBossInfo playerBossInfo);
    public delegate void on_GetLeaderboardList(ELeaderboardType leaderboardType, List<PlayerInfo> playerList);
    public delegate void on_GuildDailyLiveness_update(long guildLiveness, long selfLiveness);
    public delegate void on_NotifyItemDestroy(byte bagID, int slot);
    public delegate void on_RefreshClanList(List<GuildInfo> guildList, int serverGuildCount);
    public delegate void on_RequestPveActivityLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard);
    public delegate void on_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem);
    public delegate void on_splitComposeAck(byte bagID, uint slot);
    public delegate void on_UpdateExpeditionTask(EOpreateType opType, SExpeditionTask taskData);
    public delegate void on_UpdateMineHoleSimpleInfo(OperationResponse operation, MineHoleSimpleInfo info);
    /// <summary>
    /// onLevelupEquipResult also uses this type, passing the same bag, slot and equip slot triple.
    /// </summary>
    public delegate void on_EvolveEquipResult(byte srcbagID, uint srcslot, int equipslot);
    public delegate void on_GetActivityData(MapActivityControlData controlData, MapActivityRewardData rewardMap, ActivityRecMap activityRecMap);
    public delegate void on_GetGuildBossLeaderboard(vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP);
    public delegate void on_GetSevenDaysRewardResult(int dayID, ESevenDaysBaseType baseType, int index);
    public delegate void on_GuildAuctionItemNewPrice(long itemID, int newPrice);
    public delegate void on_GuildUpdateHireCardNotify(long playerID, EOpreateType opreateType, SHireCardInfo hireCardInfo);
    /// <summary>
    /// The VIP shop purchase and the free card bag timing also use these three ints. For the card
    /// bag they carry card bag ID, begin flag and left time.
    /// </summary>
    public delegate void on_Shop_buy_succeed(int position, int id, int buyCount);
    public delegate void on_splitComposeCardAck(byte bagID, uint oldSlot, uint newSlot);
    public delegate void on_SubmitExpeditionReq(itemInfoSimple pReward, vectorInt slotVec, string friendAccount);
    public delegate void on_SupperSweepMap(int mapID, vectorSweepReward reward, vectorSweepReward specialReward);
    public delegate void on_SweepMap(int mapID, vectorRewardItems reward, vectorRewardItems specialReward);
    public delegate void on_UpdateBoxGachaInfo(GachaInfoMap limitedNumberCardMap, int notActivityCardNumber, int allCardNumber);
    public delegate void on_EquipSplitResult(int bagID, int slot, int equipID, mapIntInt dstMaterialMap);
    public delegate void on_GetBossLeaderboard(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP);
    public delegate void on_MatchEnd(byte winTeamID, sbyte flag, int exp, int mapStar, vectorRewardItems rewardItems);
    public delegate void on_RequestPVPShop(vectorInt pvpList, int pvpMoney, int state, int refreshGold, long freshTime);
    public delegate void on_Shop_request_succeed(int nextRefreshTime, int playerRefreshCount, int refreshNeedGold, bool hasActivities, vectorShopItems shopItems);
    /// <summary>
    /// onRequestLostShop also uses this type, carrying its shop type, shop list, state, refresh
    /// price and refresh time.
    /// </summary>
    public delegate void on_ShopUpdate(ShopType shopType, vectorInt shopList, int state, int refreshGold, long freshTime);

    public event on_AgainSelectCardInExpeditionTask onAgainSelectCardInExpeditionTask;
    /// <summary>
    /// This raiser and the six that follow it have no On_ prefix, so search by the plain name when
    /// tracing them.
    /// </summary>
    public void AgainSelectCardInExpeditionTask(CardInfo pInfo) { onAgainSelectCardInExpeditionTask?.Invoke(pInfo); }

    public event voidDelegate onAutoCard;
    /// <summary>
    /// Carries no data; any state the handlers need must already be stored before this is called.
    /// </summary>
    public void AutoCard() { onAutoCard?.Invoke(); }

    public event voidDelegate onBandingOK;
    public void BandingOK() { onBandingOK?.Invoke(); }

    public event boolDelegate onHide;
    /// <summary>
    /// The argument is named show here but arrives as value in boolDelegate handlers. It is passed
    /// through unchanged, with its meaning set by the caller.
    /// </summary>
    public void HidePanel(bool show) { onHide?.Invoke(show); }

    public event voidDelegate onHideSmallArea;
    public void HideSmallArea() { onHideSmallArea?.Invoke(); }

    public event voidDelegate onInitFriendRelationData;
    public void InitFriendRelationData() { onInitFriendRelationData?.Invoke(); }

    public event voidDelegate onInitPosition;
    public void InitPosition() { onInitPosition?.Invoke(); }

    public event on_SellItem onAcceptExpeditionResult;
    /// <summary>
    /// Handlers decide from the EServerErrorType value alone; there is no separate success or
    /// failure event for accepting an expedition.
    /// </summary>
    public void On_AcceptExpeditionResult(EServerErrorType result) { onAcceptExpeditionResult?.Invoke(result); }

    public event on_AcceptInviteForMineHoleResult onAcceptInviteForMineHoleResult;
    /// <summary>
    /// Success and failure of a mine invite arrive on two events: this one with the invite ID and
    /// account, the other with a reason string.
    /// </summary>
    public void On_acceptInviteForMineHoleResult(long ID, string account)
        => onAcceptInviteForMineHoleResult?.Invoke(ID, account);

    /// <summary>
    /// The event name starts with a lowercase a, unlike its success twin
    /// onAcceptInviteForMineHoleResult, so subscribers must match it exactly.
    /// </summary>
    public event stringDelegate onacceptInviteForMineHoleResultFail;
    public void On_acceptInviteForMineHoleResultFail(string reason)
        => onacceptInviteForMineHoleResultFail?.Invoke(reason);

    public event stringDelegate onAddFriend;
    public void On_AddFriend(string account) { onAddFriend?.Invoke(account); }

    /// <summary>
    /// The event name has a capital O, so subscribers attach to OnAddNewEliteBossNotify, not
    /// onAddNewEliteBossNotify.
    /// </summary>
    public event on_GetWorldBoss OnAddNewEliteBossNotify;
    public void On_AddNewEliteBossNotify(SBossInfo bossInfo) { OnAddNewEliteBossNotify?.Invoke(bossInfo); }

    public event voidDelegate onAddTeamCard;
    public void On_AddTeamCard() { onAddTeamCard?.Invoke(); }

    public event voidDelegate onAttackBattleReportUpdate;
    public void On_AttackBattleReportUpdate() { onAttackBattleReportUpdate?.Invoke(); }

    public event voidDelegate onAutoCalExpeditionEndTime;
    public void On_AutoCalExpeditionEndTime() { onAutoCalExpeditionEndTime?.Invoke(); }

    public event on_ReviveIslandCardResult onAutoLevelUpSkill;
    /// <summary>
    /// Carries a skill ID through the single-int delegate. On_LevelUpSkill and
    /// On_LevelUpSkillResultFail raise other events with the same int, so a panel tracking all
    /// skill changes subscribes to each.
    /// </summary>
    public void On_AutoLevelUpSkill(int skillID) { onAutoLevelUpSkill?.Invoke(skillID); }

    public event voidDelegate onBagCapacityUpdate;
    public void On_BagCapacityUpdate() { onBagCapacityUpdate?.Invoke(); }

    public event voidDelegate onBagUpdate;
    public void On_BagUpdate() { onBagUpdate?.Invoke(); }

    public event voidDelegate onBossMoneyUpdate;
    public void On_BossMoneyUpdate() { onBossMoneyUpdate?.Invoke(); }

    public event longDelegate onBossOverNotify;
    public void On_BossOverNotify(long bossID) { onBossOverNotify?.Invoke(bossID); }

    public event voidDelegate onBuyArenaShopItem;
    public void On_BuyArenaShopItem() { onBuyArenaShopItem?.Invoke(); }

    // Each exchange counts towards the day's touchstone limit (PlayerInfomation.CoinBuy).
    public event on_BuyCoinResult onBuyCoinResult;
    public void On_BuyCoinResult(SBuyCoinData buyData)
    {
        // The count goes up before handlers run, so they already see the new value: if CoinBuy was
        // 2, handlers read 3. The increment happens even when no handler is attached.
        PlayerInfomation.Instance.CoinBuy++;
        onBuyCoinResult?.Invoke(buyData);
    }

    public event voidDelegate onBuyGuildExpeditionNum;
    public void On_BuyGuildExpeditionNum() { onBuyGuildExpeditionNum?.Invoke(); }

    public event on_CompleteAchievement onBuyHalfItemResult;
    /// <summary>
    /// dayID and index arrive in on_CompleteAchievement's achievementID and rewardID parameters, in
    /// that order.
    /// </summary>
    public void On_BuyHalfItemResult(int dayID, int index) { onBuyHalfItemResult?.Invoke(dayID, index); }

    public event voidDelegate onBuyItemOK;
    public void On_BuyItemOK() { onBuyItemOK?.Invoke(); }

    public event on_BuyItemSuccAck onBuyItemSuccAck;
    /// <summary>
    /// Sends two payloads, the purchase info and then the item list. On_BuyItemOK raises a separate
    /// event that carries no arguments.
    /// </summary>
    public void On_BuyItemSuccAck(SBuyItemInfo info, VecItemInfoSimple cardVec)
        => onBuyItemSuccAck?.Invoke(info, cardVec);

    public event voidDelegate onBuyLostIslandShopItem;
    public void On_BuyLostIslandShopItem() { onBuyLostIslandShopItem?.Invoke(); }

    public event voidDelegate onBuyPurgeTicketResult;
    public void On_BuyPurgeTicketResult() { onBuyPurgeTicketResult?.Invoke(); }

    public event voidDelegate onBuySkillPoint;
    public void On_BuySkillPoint() { onBuySkillPoint?.Invoke(); }

    public event voidDelegate onCardEnhanceOK;
    public void On_CardEnhanceOK() { onCardEnhanceOK?.Invoke(); }

    public event voidDelegate onCardEvolveOK;
    public void On_CardEvolveOK() { onCardEvolveOK?.Invoke(); }

    public event voidDelegate onChargeOK;
    public void On_ChargeOK() { onChargeOK?.Invoke(); }

    public event on_ChatResponse onChatResponse;
    public void On_ChatResponse(ChatMessage msg) { onChatResponse?.Invoke(msg); }

    public event voidDelegate onClanApplicant;
    public void On_ClanApplicant() { onClanApplicant?.Invoke(); }

    public event voidDelegate onClanCreate;
    public void On_ClanCreate() { onClanCreate?.Invoke(); }

    public event stringDelegate onClanDesUpdate;
    /// <summary>
    /// The new description text travels with the event, unlike most clan signals here, which carry
    /// nothing.
    /// </summary>
    public void On_ClanDesUpdate(string desc) { onClanDesUpdate?.Invoke(desc); }

    public event voidDelegate onClanDonateLevelUp;
    public void On_ClanDonateLevelUp() { onClanDonateLevelUp?.Invoke(); }

    public event voidDelegate onClanLevelUp;
    public void On_ClanLevelUp() { onClanLevelUp?.Invoke(); }

    public event longDelegate onClanMemberInfoUpdate;
    /// <summary>
    /// Only the member's ID is sent; On_ClanUpdateMember sends the whole GuildMemberInfo on a
    /// different event.
    /// </summary>
    public void On_ClanMemberInfoUpdate(long memberID) { onClanMemberInfoUpdate?.Invoke(memberID); }

    public event on_ClanMember onClanNewMember;
    public void On_ClanNewMember(GuildMemberInfo member) { onClanNewMember?.Invoke(member); }

    public event on_ClanPveLeaderBoardRequestOk onClanPveLeaderBoardRequestOk;
    public void On_ClanPveLeaderBoardRequestOk(int pveMapID, vectorGuildPveRankings rankings)
        => onClanPveLeaderBoardRequestOk?.Invoke(pveMapID, rankings);

    public event voidDelegate onClanQuestUpdate;
    public void On_ClanQuestUpdate() { onClanQuestUpdate?.Invoke(); }

    public event voidDelegate onClanQuit;
    public void On_ClanQuit() { onClanQuit?.Invoke(); }

    public event on_ClanMember onClanRemoveMember;
    /// <summary>
    /// New, removed and updated members share on_ClanMember, so a handler written for one signature
    /// can be attached to the others, though each fires on its own event.
    /// </summary>
    public void On_ClanRemoveMember(GuildMemberInfo member) { onClanRemoveMember?.Invoke(member); }

    public event voidDelegate onClanRequestPass;
    public void On_ClanRequestPass() { onClanRequestPass?.Invoke(); }

    public event on_ClanUpdate onClanUpdate;
    /// <summary>
    /// Guild properties and the full member list arrive together, in that order, in one call.
    /// </summary>
    public void On_ClanUpdate(GuildProperty info, vectorGuildMemberInfos memberDataInfos)
        => onClanUpdate?.Invoke(info, memberDataInfos);

    public event on_ClanMember onClanUpdateMember;
    public void On_ClanUpdateMember(GuildMemberInfo member) { onClanUpdateMember?.Invoke(member); }

    public event voidDelegate onClanUpdateMemberJob;
    public void On_ClanUpdateMemberJob() { onClanUpdateMemberJob?.Invoke(); }

    public event voidDelegate onCloseDlg;
    public void On_CloseDlg() { onCloseDlg?.Invoke(); }

    public event voidDelegate onCloseGiftHome;
    public void On_CloseGiftHome() { onCloseGiftHome?.Invoke(); }

    public event on_ReviveIslandCardResult onCommitMission;
    /// <summary>
    /// The int is a mission ID passed through the shared single-int delegate.
    /// </summary>
    public void On_CommitMission(int missionID) { onCommitMission?.Invoke(missionID); }

    public event on_CompleteAchievement onCompleteAchievement;
    /// <summary>
    /// Two ints, achievement first and reward second. On_UpdateCompleteAchievement raises a
    /// different event with the same pair.
    /// </summary>
    public void On_CompleteAchievement(int achievementID, int rewardID)
        => onCompleteAchievement?.Invoke(achievementID, rewardID);

    public event voidDelegate onConnectServerFailed;
    public void On_ConnectServerFailed() { onConnectServerFailed?.Invoke(); }

    /// <summary>
    /// The event field keeps an on_ prefix with an underscore, so subscribers use
    /// on_CreateGuildBossResult.
    /// </summary>
    public event voidDelegate on_CreateGuildBossResult;
    public void On_CreateGuildBossResult() { on_CreateGuildBossResult?.Invoke(); }

    public event voidDelegate onCreateGuildExpedition;
    public void On_CreateGuildExpedition() { onCreateGuildExpedition?.Invoke(); }

    public event on_CreateIslandGameOk onCreateIslandGameOk;
    public void On_CreateIslandGameOk(vectorItemInfos cardVec) { onCreateIslandGameOk?.Invoke(cardVec); }

    public event voidDelegate onCreateMineHolePvPGameOk;
    public void On_CreateMineHolePvPGameOk() { onCreateMineHolePvPGameOk?.Invoke(); }

    public event voidDelegate onCreatePVPRoom;
    public void On_CreatePVPRoom() { onCreatePVPRoom?.Invoke(); }

    public event on_UpdateCriteriaProgress onUpdateCriteriaProgress;
    /// <summary>
    /// Raiser and event names differ: On_CriteriaProgress raises onUpdateCriteriaProgress.
    /// </summary>
    public void On_CriteriaProgress(CriteriaProgress criteriaProgress)
        => onUpdateCriteriaProgress?.Invoke(criteriaProgress);

    public event voidDelegate onDefenceBattleReportUpdate;
    public void On_DefenceBattleReportUpdate() { onDefenceBattleReportUpdate?.Invoke(); }

    public event longDelegate onDeleteMailOK;
    /// <summary>
    /// Carries the deleted mail's ID. On_GetMailItem and On_RecvNewMail also pass mail IDs through
    /// longDelegate, each on its own event.
    /// </summary>
    public void On_DeleteMailOK(long mailID) { onDeleteMailOK?.Invoke(mailID); }

    public event voidDelegate onDoubleGuildExpeditionReward;
    public void On_DoubleGuildExpeditionReward() { onDoubleGuildExpeditionReward?.Invoke(); }

    public event voidDelegate onEnergyUpdate;
    public void On_EnergyUpdate() { onEnergyUpdate?.Invoke(); }

    public event on_EquipComposeResult onEquipComposeResult;
    public void On_EquipComposeResult(int desEquipID, long equipUUID)
        => onEquipComposeResult?.Invoke(desEquipID, equipUUID);

    public event on_EquipSplitResult onEquipSplitResult;
    /// <summary>
    /// Four arguments in a fixed order: bag, slot, equip ID and the material map, with bag and slot
    /// as int here.
    /// </summary>
    public void On_EquipSplitResult(int bagID, int slot, int equipID, mapIntInt dstMaterialMap)
        => onEquipSplitResult?.Invoke(bagID, slot, equipID, dstMaterialMap);

    public event on_EvolveEquipResult onEvolveEquipResult;
    /// <summary>
    /// Bag and slot arrive as byte and uint, and the equip slot as int. On_LevelupEquipResult sends
    /// the same triple to its own event.
    /// </summary>
    public void On_EvolveEquipResult(byte srcbagID, uint srcslot, int equipslot)
        => onEvolveEquipResult?.Invoke(srcbagID, srcslot, equipslot);

    public event voidDelegate onExploreMineFail;
    public void On_exploreMineFail() { onExploreMineFail?.Invoke(); }

    public event on_exploreMineResult onexploreMineResult;
    /// <summary>
    /// The event is onexploreMineResult with a lowercase e, next to onExploreMineFail with a
    /// capital E. Failure carries nothing, while success sends the mine list.
    /// </summary>
    public void On_exploreMineResult(vectorMineHoleSimpleInfo mineIDList) { onexploreMineResult?.Invoke(mineIDList); }

    public event voidDelegate onExpUpdate;
    public void On_ExpUpdate() { onExpUpdate?.Invoke(); }

    public event voidDelegate onFight5_ClearFight_request;
    public void On_Fight5_ClearFight_request() { onFight5_ClearFight_request?.Invoke(); }

    public event boolDelegate onFight5_Data_request;
    public void On_Fight5_Data_request(bool flag) { onFight5_Data_request?.Invoke(flag); }

    public event voidDelegate onFight5_ExchangeAttackCount_failed;
    public void On_Fight5_ExchangeAttackCount_failed() { onFight5_ExchangeAttackCount_failed?.Invoke(); }

    public event voidDelegate onFight5_ExchangeAttackCount;
    /// <summary>
    /// The raiser ends in _succeed, but the event it fires is onFight5_ExchangeAttackCount. The
    /// failure case has its own event just above.
    /// </summary>
    public void On_Fight5_ExchangeAttackCount_succeed() { onFight5_ExchangeAttackCount?.Invoke(); }

    public event voidDelegate onFight5_FightCount_Notify;
    public void On_Fight5_FightCount_Notify() { onFight5_FightCount_Notify?.Invoke(); }

    public event boolDelegate onFight5_FightResult;
    public void On_Fight5_FightResult(bool win) { onFight5_FightResult?.Invoke(win); }

    public event on_Fight5_GetRankings onFight5_GetRankings;
    /// <summary>
    /// The raiser has a _request_succeed suffix that the event onFight5_GetRankings drops.
    /// </summary>
    public void On_Fight5_GetRankings_request_succeed(bool flag, vectorFight5_RankingsList rankingsList)
        => onFight5_GetRankings?.Invoke(flag, rankingsList);

    public event on_ReviveIslandCardResult onFight5_OpenCard_request_succeed;
    /// <summary>
    /// The int is typed as a slot in on_ReviveIslandCardResult but holds selectScoreID here; the
    /// next raiser puts the selected score in the same parameter.
    /// </summary>
    public void On_Fight5_OpenCard_request_succeed(int selectScoreID)
        => onFight5_OpenCard_request_succeed?.Invoke(selectScoreID);

    public event on_ReviveIslandCardResult onFight5_SelectBaseScore_request_succeed;
    public void On_Fight5_SelectBaseScore_request_succeed(int selectScore)
        => onFight5_SelectBaseScore_request_succeed?.Invoke(selectScore);

    public event voidDelegate onFindOpponent;
    public void On_FindOpponent() { onFindOpponent?.Invoke(); }

    public event voidDelegate onFight5GameOver;
    /// <summary>
    /// On_FiveBattleGameOver raises onFight5GameOver, so search for both names when tracing the end
    /// of a Fight5 game.
    /// </summary>
    public void On_FiveBattleGameOver() { onFight5GameOver?.Invoke(); }

    public event on_FriendAgainSelectCardInExpeditionTask onFriendAgainSelectCardInExpeditionTask;
    public void On_FriendAgainSelectCardInExpeditionTask(PlayerInfo pInfo)
        => onFriendAgainSelectCardInExpeditionTask?.Invoke(pInfo);

    public event stringDelegate onFriendCooldownUpdate;
    /// <summary>
    /// The friend's account string identifies whose cooldown changed; no time value is sent with
    /// it.
    /// </summary>
    public void On_FriendCooldownUpdate(string friendAccount) { onFriendCooldownUpdate?.Invoke(friendAccount); }

    public event voidDelegate onFriendOperate;
    public void On_FriendOperate() { onFriendOperate?.Invoke(); }

    public event longDelegate onfurnanceEquipSuccNotify;
    public void On_furnanceEquipSuccNotify(long uuid) { onfurnanceEquipSuccNotify?.Invoke(uuid); }

    public event voidDelegate onfurnanceLevelUpResult;
    public void On_furnanceLevelUpResult() { onfurnanceLevelUpResult?.Invoke(); }

    public event voidDelegate onfurnanceLevelUpSuccNotify;
    /// <summary>
    /// The furnace event names start lowercase after on, so On_FurnanceLevelUpSuccNotify raises
    /// onfurnanceLevelUpSuccNotify.
    /// </summary>
    public void On_FurnanceLevelUpSuccNotify() { onfurnanceLevelUpSuccNotify?.Invoke(); }

    public event on_GetActivityData onGetActivityData;
    /// <summary>
    /// Three maps in a fixed order, control data, reward data and received records, reach handlers
    /// in one call.
    /// </summary>
    public void On_GetActivityData(MapActivityControlData controlData, MapActivityRewardData rewardMap, ActivityRecMap activityRecMap)
        => onGetActivityData?.Invoke(controlData, rewardMap, activityRecMap);

    public event on_ReviveIslandCardResult onGetActivityReward;
    public void On_GetActivityReward(int id) { onGetActivityReward?.Invoke(id); }

    public event on_GetActivityShopData onGetActivityShopData;
    public void On_GetActivityShopData(MapEventShop eventShopItems) { onGetActivityShopData?.Invoke(eventShopItems); }

    public event voidDelegate onGetAllEnergyResult;
    public void On_GetAllEnergyResult() { onGetAllEnergyResult?.Invoke(); }

    public event on_GetBossLeaderboard onGetBossLeaderboard;
    /// <summary>
    /// The leaderboard type comes first, so one handler can serve several boss boards.
    /// On_GetGuildBossLeaderboard sends the same three values without a type.
    /// </summary>
    public void On_GetBossLeaderboard(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
        => onGetBossLeaderboard?.Invoke(leaderboardType, leadboard, rank, bossAttackHP);

    public event on_ReviveIslandCardResult onGetDayReward;
    /// <summary>
    /// On_GetDayeReward raises onGetDayReward, so the raiser's spelling differs from the event's.
    /// </summary>
    public void On_GetDayeReward(int dayID) { onGetDayReward?.Invoke(dayID); }

    public event on_ReviveIslandCardResult onGetDayOnlineReward;
    public void On_GetDayOnlineReward(int id) { onGetDayOnlineReward?.Invoke(id); }

    public event on_GetBossListResult onGetEliteBossListResult;
    /// <summary>
    /// Elite bosses reuse on_GetBossListResult under their own event name. Subscribing to
    /// onGetBossListResult does not receive these.
    /// </summary>
    public void On_GetEliteBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap)
        => onGetEliteBossListResult?.Invoke(bossMap, bossHPMap);

    public event longDelegate onGetEnergyResult;
    /// <summary>
    /// The long is a player ID, carried through longDelegate.
    /// </summary>
    public void On_GetEnergyResult(long playerID) { onGetEnergyResult?.Invoke(playerID); }

    public event on_GetExpeditionRewardResult onGetExpeditionRewardResult;
    public void On_GetExpeditionRewardResult(itemInfoSimple reward) { onGetExpeditionRewardResult?.Invoke(reward); }

    public event voidDelegate onGetFirstChargeRewardBagResult;
    public void On_GetFirstChargeRewardBagResult() { onGetFirstChargeRewardBagResult?.Invoke(); }

    public event on_GetFunctionMonthCardData onGetFunctionMonthCardData;
    /// <summary>
    /// The month card map and the received-record map arrive together in that order.
    /// </summary>
    public void On_GetFunctionMonthCardData(MapVipFunctionMonthCard functionMonthCardDataMap, mapIntInt getRecMap)
        => onGetFunctionMonthCardData?.Invoke(functionMonthCardDataMap, getRecMap);

    public event on_GetFurnanceEquipResult ongetFurnanceEquipResult;
    /// <summary>
    /// The event name starts with a lowercase g, ongetFurnanceEquipResult, and the equip ID lands
    /// in the delegate's parameter named value.
    /// </summary>
    public void On_GetFurnanceEquipResult(long uuid, int equipID) { ongetFurnanceEquipResult?.Invoke(uuid, equipID); }

    public event voidDelegate ongetFurnanceRelateInfoResult;
    /// <summary>
    /// The lowercase g also applies here, to ongetFurnanceRelateInfoResult.
    /// </summary>
    public void On_getFurnanceRelateInfoResult() { ongetFurnanceRelateInfoResult?.Invoke(); }

    public event on_GetGuildBossLeaderboard onGetGuildBossLeaderboard;
    /// <summary>
    /// Carries the same leaderboard, rank and attacked HP as the boss leaderboard, but with no
    /// leaderboard type.
    /// </summary>
    public void On_GetGuildBossLeaderboard(vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
        => onGetGuildBossLeaderboard?.Invoke(leadboard, rank, bossAttackHP);

    public event on_GetGuildBossResult onGetGuildBossResult;
    /// <summary>
    /// Guild boss info and the player's own boss info arrive together. On_UpdatePlayerBossInfo
    /// sends the player part alone on a separate event.
    /// </summary>
    public void On_GetGuildBossResult(SBossInfo bossInfo, SPlayerBossInfo playerBossInfo)
        => onGetGuildBossResult?.Invoke(bossInfo, playerBossInfo);

    public event voidDelegate onGetGuildExpedition;
    public void On_GetGuildExpedition() { onGetGuildExpedition?.Invoke(); }

    public event voidDelegate onGetGuildExpeditionReward;
    public void On_GetGuildExpeditionReward() { onGetGuildExpeditionReward?.Invoke(); }

    public event voidDelegate onGetGuildHireCardListResult;
    public void On_GetGuildHireCardListResult() { onGetGuildHireCardListResult?.Invoke(); }

    public event on_GetIslandRewardResult onGetIslandRewardResult;
    public void On_GetIslandRewardResult(vectorRewardItems rewardVec) { onGetIslandRewardResult?.Invoke(rewardVec); }

    public event on_GetLeaderboardDetailInfoResult onGetLeaderboardDetailInfoResult;
    public void On_GetLeaderboardDetailInfoResult(SLeaderBoardDetailInfo leaderboardDetailInfo)
        => onGetLeaderboardDetailInfoResult?.Invoke(leaderboardDetailInfo);

    public event on_GetLeaderboardList onGetLeaderboardList;
    /// <summary>
    /// The type travels with the list, so a handler can check which board the list belongs to
    /// before showing it.
    /// </summary>
    public void On_GetLeaderboardList(ELeaderboardType leaderboardType, List<PlayerInfo> playerList)
        => onGetLeaderboardList?.Invoke(leaderboardType, playerList);

    public event on_ReviveIslandCardResult onGetLevelupReward;
    /// <summary>
    /// The int is a level, passed in the single-int delegate's slot parameter.
    /// </summary>
    public void On_GetLevelupReward(int level) { onGetLevelupReward?.Invoke(level); }

    public event longDelegate onGetMailItem;
    public void On_GetMailItem(long mailID) { onGetMailItem?.Invoke(mailID); }

    public event on_CompleteAchievement onGetMapStarRewardResult;
    /// <summary>
    /// mapID and rewardID fill on_CompleteAchievement's achievementID and rewardID parameters, in
    /// that order.
    /// </summary>
    public void On_GetMapStarRewardResult(int mapID, int rewardID)
        => onGetMapStarRewardResult?.Invoke(mapID, rewardID);

    public event voidDelegate onGetMaxHopeBuyNum;
    /// <summary>
    /// The raiser ends in Result, but the event onGetMaxHopeBuyNum does not.
    /// </summary>
    public void On_GetMaxHopeBuyNumResult() { onGetMaxHopeBuyNum?.Invoke(); }

    public event voidDelegate onGetMyHireCardResult;
    public void On_GetMyHireCardResult() { onGetMyHireCardResult?.Invoke(); }

    public event voidDelegate onGetPlayerUseCardResult;
    public void On_GetPlayerUseCardResult() { onGetPlayerUseCardResult?.Invoke(); }

    public event on_GetRandomFriendList onGetRandomFriendList;
    public void On_GetRandomFriendList(List<PlayerInfo> playerList) { onGetRandomFriendList?.Invoke(playerList); }

    public event stringDelegate onGetServerList;
    /// <summary>
    /// The server list comes as a raw JSON string, and parsing is left to each handler.
    /// </summary>
    public void On_GetServerList(string json) { onGetServerList?.Invoke(json); }

    public event on_GetSevenDaysRewardResult onGetSevenDaysRewardResult;
    /// <summary>
    /// Three values in a fixed order: day, base type and index.
    /// </summary>
    public void On_GetSevenDaysRewardResult(int dayID, ESevenDaysBaseType baseType, int index)
        => onGetSevenDaysRewardResult?.Invoke(dayID, baseType, index);

    public event voidDelegate onGetShopBoxItem;
    /// <summary>
    /// The raiser starts with On_get in lowercase, while the event is onGetShopBoxItem.
    /// </summary>
    public void On_getShopBoxItem() { onGetShopBoxItem?.Invoke(); }

    public event on_GetWorldBoss onGetWorldBoss;
    public void On_GetWorldBoss(SBossInfo info) { onGetWorldBoss?.Invoke(info); }

    public event voidDelegate onGiveAllEnergyResult;
    public void On_GiveAllEnergyResult() { onGiveAllEnergyResult?.Invoke(); }

    public event voidDelegate onGoToVip;
    public void On_GoToVip() { onGoToVip?.Invoke(); }

    public event voidDelegate OnGuildSendMailToAllsucceed;
    /// <summary>
    /// The event name is OnGuildSendMailToAllsucceed, with a capital O and no underscores, unlike
    /// its raiser.
    /// </summary>
    public void On_Guild_SendMailToAll_succeed() { OnGuildSendMailToAllsucceed?.Invoke(); }

    public event on_ReviveIslandCardResult onGuildAuctionGetItemCount;
    /// <summary>
    /// The item count goes through the single-int delegate.
    /// </summary>
    public void On_GuildAuctionGetItemCount(int count) { onGuildAuctionGetItemCount?.Invoke(count); }

    public event on_GuildAuctionItemNewPrice onGuildAuctionItemNewPrice;
    public void On_GuildAuctionItemNewPrice(long itemID, int newPrice, long memberID)
        => onGuildAuctionItemNewPrice?.Invoke(itemID, newPrice);

    public event on_GuildDailyLiveness_update onGuildDailyLiveness_update;
    /// <summary>
    /// Sends the guild total first, then the player's own liveness, both as long.
    /// </summary>
    public void On_GuildDailyLiveness_update(long guildLiveness, long selfLiveness)
        => onGuildDailyLiveness_update?.Invoke(guildLiveness, selfLiveness);

    public event voidDelegate on_GuildDailyStatus_rsponse;
    /// <summary>
    /// The event keeps the on_ prefix and the rsponse spelling: on_GuildDailyStatus_rsponse.
    /// </summary>
    public void On_GuildDailyStatus_rsponse() { on_GuildDailyStatus_rsponse?.Invoke(); }

    public event longDelegate onGuildJoinSucceed;
    /// <summary>
    /// The long is the ID of the clan that was joined.
    /// </summary>
    public void On_GuildJoinSucceed(long clanID) { onGuildJoinSucceed?.Invoke(clanID); }

    public event voidDelegate onGuildMyst_ClearFightCoolTime_Succeed;
    public void On_GuildMyst_ClearFightCoolTime_Succeed() { onGuildMyst_ClearFightCoolTime_Succeed?.Invoke(); }

    public event voidDelegate onGuildMyst_Gaming_Succeed;
    public void On_GuildMyst_Gaming_Succeed() { onGuildMyst_Gaming_Succeed?.Invoke(); }

    public event on_GuildMyst_FightInfo onGuildMyst_GetInfo_Succeed;
    public void On_GuildMyst_GetInfo_Succeed(GuildMyst_FightInfo data) { onGuildMyst_GetInfo_Succeed?.Invoke(data); }

    public event on_GuildMyst_GetRankList_Guild_Succeed onGuildMyst_GetRankList_Guild_Succeed;
    public void On_GuildMyst_GetRankList_Guild_Succeed(vectorGuildMyst_GuildRank data)
        => onGuildMyst_GetRankList_Guild_Succeed?.Invoke(data);

    public event on_GuildMyst_GetRankList_GuildMember_Succeed onGuildMyst_GetRankList_GuildMember_Succeed;
    public void On_GuildMyst_GetRankList_GuildMember_Succeed(vectorGuildMyst_GuildMemberRank data)
        => onGuildMyst_GetRankList_GuildMember_Succeed?.Invoke(data);

    public event on_GuildMyst_GetRankList_Self_Succeed onGuildMyst_GetRankList_Self_Succeed;
    /// <summary>
    /// Guild, member and self rankings each have their own delegate type and event, so one handler
    /// cannot serve all three.
    /// </summary>
    public void On_GuildMyst_GetRankList_Self_Succeed(vectorGuildMyst_SelfRank data)
        => onGuildMyst_GetRankList_Self_Succeed?.Invoke(data);

    public event on_GuildMyst_FightInfo onGuildMyst_InfoUpdate_notify;
    /// <summary>
    /// The info request and this update notification carry the same GuildMyst_FightInfo on two
    /// events, so a panel that wants both must attach to each.
    /// </summary>
    public void On_GuildMyst_InfoUpdate_notify(GuildMyst_FightInfo data)
        => onGuildMyst_InfoUpdate_notify?.Invoke(data);

    public event voidDelegate onGuildMyst_OnlineCount_notify;
    public void On_GuildMyst_OnlineCount_notify() { onGuildMyst_OnlineCount_notify?.Invoke(); }

    public event on_ReviveIslandCardResult onGuildMyst_ReliveCard_Succeed;
    /// <summary>
    /// The int is the relived card's slot, which matches the shared delegate's parameter name.
    /// </summary>
    public void On_GuildMyst_ReliveCard_Succeed(int slot) { onGuildMyst_ReliveCard_Succeed?.Invoke(slot); }

    public event on_GuildMyst_SearchOpponent_Succeed onGuildMyst_SearchOpponent_Succeed;
    public void On_GuildMyst_SearchOpponent_Succeed(GuildMyst_Opponent opponent)
        => onGuildMyst_SearchOpponent_Succeed?.Invoke(opponent);

    public event voidDelegate onGuildMyst_SetDefenseCards_Succeed;
    public void On_GuildMyst_SetDefenseCards_Succeed() { onGuildMyst_SetDefenseCards_Succeed?.Invoke(); }

    public event voidDelegate onGuildMyst_Time_notify;
    public void On_GuildMyst_Time_notify() { onGuildMyst_Time_notify?.Invoke(); }

    public event on_ReviveIslandCardResult onGuildPveMapDataUpdate;
    public void On_GuildPveMapDataUpdate(int pveMapID) { onGuildPveMapDataUpdate?.Invoke(pveMapID); }

    public event on_ReviveIslandCardResult onGuildPveOverPrize;
    /// <summary>
    /// Both pveMapID above and dedicate here pass through the single-int delegate.
    /// </summary>
    public void On_GuildPveOverPrize(int dedicate) { onGuildPveOverPrize?.Invoke(dedicate); }

    public event on_GuildUpdateHireCardNotify onGuildUpdateHireCardNotify;
    /// <summary>
    /// Sends the player ID, operation type and hire card, in that order.
    /// </summary>
    public void On_GuildUpdateHireCardNotify(long playerID, EOpreateType opreateType, SHireCardInfo hireCardInfo)
        => onGuildUpdateHireCardNotify?.Invoke(playerID, opreateType, hireCardInfo);

    public event voidDelegate onInspireGuildBossResult;
    public void On_InspireGuildBossResult() { onInspireGuildBossResult?.Invoke(); }

    public event voidDelegate onInviteFail;
    public void On_InviteFail() { onInviteFail?.Invoke(); }

    public event voidDelegate onInviteOK;
    /// <summary>
    /// Invite success and failure are separate events, and neither carries data.
    /// </summary>
    public void On_InviteOK() { onInviteOK?.Invoke(); }

    public event voidDelegate onJoinGuildExpedition;
    public void On_JoinGuildExpedition() { onJoinGuildExpedition?.Invoke(); }

    public event voidDelegate onJoinGuildExpeditionLimit;
    /// <summary>
    /// A refusal to join has its own event rather than a flag on onJoinGuildExpedition.
    /// </summary>
    public void On_JoinGuildExpeditionLimit() { onJoinGuildExpeditionLimit?.Invoke(); }

    public event voidDelegate onLevelUp;
    public void On_LevelUp() { onLevelUp?.Invoke(); }

    public event on_ReviveIslandCardResult onLevelUpCardOK;
    /// <summary>
    /// The single int is totalExp, even though the delegate names it slot.
    /// </summary>
    public void On_LevelUpCardOK(int totalExp) { onLevelUpCardOK?.Invoke(totalExp); }

    public event on_EvolveEquipResult onLevelupEquipResult;
    public void On_LevelupEquipResult(byte srcbagID, uint srcslot, int equipslot)
        => onLevelupEquipResult?.Invoke(srcbagID, srcslot, equipslot);

    public event on_ReviveIslandCardResult onLevelUpSkill;
    public void On_LevelUpSkill(int skillID) { onLevelUpSkill?.Invoke(skillID); }

    public event on_ReviveIslandCardResult onLevelUpSkillResultFail;
    /// <summary>
    /// Failure passes the same skill ID as success; only the event differs.
    /// </summary>
    public void On_LevelUpSkillResultFail(int skillID) { onLevelUpSkillResultFail?.Invoke(skillID); }

    public event on_ReviveIslandCardResult onlinktoCardArray;
    /// <summary>
    /// Both the raiser and the event use a lowercase l. The int is the destination bag ID.
    /// </summary>
    public void On_linktoCardArray(int dstBagID) { onlinktoCardArray?.Invoke(dstBagID); }

    public event on_LocUpdateExpeditionTask onLocUpdateExpeditionTask;
    public void On_LocUpdateExpeditionTask(SExpeditionTask taskData) { onLocUpdateExpeditionTask?.Invoke(taskData); }

    public event on_UpdateGuildExpedition onLocUpdateGuildExpeditionTask;
    /// <summary>
    /// Personal and guild expedition tasks use different payload types and separate events.
    /// </summary>
    public void On_LocUpdateGuildExpeditionTask(SGuildExpeditionTask taskData)
        => onLocUpdateGuildExpeditionTask?.Invoke(taskData);

    // Ends the client session after the caller has shut the connection down. A session lost in
    // the menus or in battle goes back to the start scene, where Panel_StartNew begins the login
    // again. Panel_UnableServer passes false: it reports a server that cannot be reached and runs
    // this from OnDestroy, so it must not load a scene that would destroy it again.
    public event boolDelegate onLogOutGame;
    public void On_LogOutGame(bool loadStart = true)
    {
        // Cleared before the event fires, so every logout handler already sees the player as
        // logged out.
        PlayerInfomation.Instance.IsLoggedIn = false;
        onLogOutGame?.Invoke(loadStart);
        // The scene change comes after the event, so panels in the current scene run their logout
        // handlers before it.
        if (loadStart)
            UIManager.LoadScene(StartScene);
    }

    public event voidDelegate onMailUpdate;
    public void On_MailUpdate() { onMailUpdate?.Invoke(); }

    // Callers pass the result as an int (Match_ResultType or EFightEndType value); the battle UI
    // takes the winning team as a byte and the flag as an sbyte.
    public event on_MatchEnd onMatchEnd;
    public void On_MatchEnd(int winTeamID, int flag, int exp, int mapStar, vectorRewardItems rewardItems)
    {
        // The casts run in the default unchecked context. winTeamID 1 stays 1 and flag -1 stays
        // -1, but flag 200 would arrive as -56 and winTeamID 256 as 0.
        onMatchEnd?.Invoke((byte)winTeamID, (sbyte)flag, exp, mapStar, rewardItems);
    }

    public event voidDelegate onMineAttackBattleReportUpdate;
    public void On_MineAttackBattleReportUpdate() { onMineAttackBattleReportUpdate?.Invoke(); }

    public event voidDelegate onMineDefenceBattleReportUpdate;
    public void On_MineDefenceBattleReportUpdate() { onMineDefenceBattleReportUpdate?.Invoke(); }

    public event on_MissionUpdate onMissionUpdate;
    public void On_MissionUpdate(SDailyMissionTrackInfo missionTrackInfo) { onMissionUpdate?.Invoke(missionTrackInfo); }

    public event voidDelegate onMoneyUpdate;
    public void On_MoneyUpdate() { onMoneyUpdate?.Invoke(); }

    public event longDelegate onNewAttackBattleReport;
    /// <summary>
    /// Attack reports for PvP and for mine fights arrive on separate events, each with the new
    /// report ID.
    /// </summary>
    public void On_NewAttackBattleReport(long reportID) { onNewAttackBattleReport?.Invoke(reportID); }

    public event boolDelegate on_NewCardMove;
    /// <summary>
    /// The event is on_NewCardMove, with an underscore.
    /// </summary>
    public void On_NewCardMove(bool flag) { on_NewCardMove?.Invoke(flag); }

    public event longDelegate onNewMineAttackBattleReport;
    public void On_NewMineAttackBattleReport(long reportID) { onNewMineAttackBattleReport?.Invoke(reportID); }

    public event voidDelegate onNicknameUpdate;
    public void On_NicknameUpdate() { onNicknameUpdate?.Invoke(); }

    /// <summary>
    /// The event name has a capital O, like OnNoEnoughGold.
    /// </summary>
    public event voidDelegate OnNoEnoughCoin;
    public void On_NoEnoughCoin()
    {
        // An attached handler replaces the PlayerInfoDataTool fallback rather than running
        // alongside it, so with one panel listening only that panel reacts.
        if (OnNoEnoughCoin != null)
            OnNoEnoughCoin();
        else
            PlayerInfoDataTool.OnNoEnoughCoin();
    }

    // A shortage reply reaches whichever panel listens; with none open the player still gets the
    // offer to recharge.
    public event voidDelegate OnNoEnoughGold;
    public void On_NoEnoughGold()
    {
        if (OnNoEnoughGold != null)
            OnNoEnoughGold();
        else
            PlayerInfoDataTool.OnNoEnoughGold();
    }

    public event voidDelegate onNoPurgeTicket;
    public void On_NoPurgeTicket() { onNoPurgeTicket?.Invoke(); }

    public event on_NotifyItemDestroy onNotifyItemDestroy;
    public void On_NotifyItemDestroy(byte bagID, int slot) { onNotifyItemDestroy?.Invoke(bagID, slot); }

    public event on_ReviveIslandCardResult onNotifyItemUpdate;
    /// <summary>
    /// Only the slot is sent, with no bag ID, unlike On_NotifyItemDestroy.
    /// </summary>
    public void On_NotifyItemUpdate(int slot) { onNotifyItemUpdate?.Invoke(slot); }

    public event voidDelegate onOpenMail;
    public void On_OpenMail() { onOpenMail?.Invoke(); }

    public event voidDelegate onPostGuild;
    public void On_PostGuild() { onPostGuild?.Invoke(); }

    public event voidDelegate onPutOnEquipmentResult;
    public void On_PutOnEquipmentResult() { onPutOnEquipmentResult?.Invoke(); }

    public event voidDelegate onPVEMaxCountShowPopUp;
    public void On_PVEMaxCountShowPopUp() { onPVEMaxCountShowPopUp?.Invoke(); }

    public event voidDelegate onPVEPurgeStartShowPopUp;
    public void On_PVEPurgeStartShowPopUp() { onPVEPurgeStartShowPopUp?.Invoke(); }

    public event voidDelegate onPVEStartShowPopUp;
    public void On_PVEStartShowPopUp() { onPVEStartShowPopUp?.Invoke(); }

    public event voidDelegate onPVPShowPopUp;
    /// <summary>
    /// PvE start, PvE purge start, PvE max count and PvP popups are four separate events, so a
    /// panel handling all of them attaches to each.
    /// </summary>
    public void On_PVPShowPopUp() { onPVPShowPopUp?.Invoke(); }

    public event voidDelegate onQuickGuildExpedition;
    public void On_QuickGuildExpedition() { onQuickGuildExpedition?.Invoke(); }

    public event longDelegate onRecvNewMail;
    public void On_RecvNewMail(long mailID) { onRecvNewMail?.Invoke(mailID); }

    public event on_RecvNewMineInvite onRecvNewMineInvite;
    public void On_RecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite)
        => onRecvNewMineInvite?.Invoke(vectorMIneInvite);

    public event on_RefreshClanList onRefreshClanList;
    /// <summary>
    /// The server's guild count travels with the list as a second argument.
    /// </summary>
    public void On_RefreshClanList(List<GuildInfo> guildList, int serverGuildCount)
        => onRefreshClanList?.Invoke(guildList, serverGuildCount);

    public event stringDelegate onRemoveApplicant;
    public void On_RemoveApplicant(string account) { onRemoveApplicant?.Invoke(account); }

    public event stringDelegate onRemoveFriend;
    /// <summary>
    /// Applicant and friend removals pass an account string, not an ID.
    /// </summary>
    public void On_RemoveFriend(string account) { onRemoveFriend?.Invoke(account); }

    public event longDelegate onRemoveMineHoleInvite;
    /// <summary>
    /// The long is the ID of the invite being removed.
    /// </summary>
    public void On_RemoveMineHoleInvite(long inviteID) { onRemoveMineHoleInvite?.Invoke(inviteID); }

    public event on_UpdateGuildExpedition onRemoveUpdateGuildExpedition;
    /// <summary>
    /// Removing a guild expedition reuses on_UpdateGuildExpedition and sends the removed task.
    /// </summary>
    public void On_RemoveUpdateGuildExpedition(SGuildExpeditionTask guildExpedition)
        => onRemoveUpdateGuildExpedition?.Invoke(guildExpedition);

    public event boolDelegate onRepeatAction;
    /// <summary>
    /// The bool reports whether the repeated action succeeded; no action type is sent.
    /// </summary>
    public void On_RepeatAction(bool success) { onRepeatAction?.Invoke(success); }

    public event voidDelegate onRequestAutoEquipResult;
    public void On_RequestAutoEquipResult() { onRequestAutoEquipResult?.Invoke(); }

    public event on_RequestClanHistory onRequestClanHistory;
    public void On_RequestClanHistory(vectorGuildDynamicInfos infos) { onRequestClanHistory?.Invoke(infos); }

    public event on_RequestClanMarket onRequestClanMarket;
    public void On_RequestClanMarket(vectorGuildAuctionItems itemArray) { onRequestClanMarket?.Invoke(itemArray); }

    public event on_ShopUpdate onRequestLostShop;
    /// <summary>
    /// Lost island shop data uses the shop update signature and carries its own ShopType first.
    /// </summary>
    public void On_RequestLostShop(ShopType shopType, vectorInt shopList, int state, int refreshGold, long freshTime)
        => onRequestLostShop?.Invoke(shopType, shopList, state, refreshGold, freshTime);

    public event on_FurnanceEquipList onrequestMemberFurnanceEquipListResult;
    public void On_requestMemberFurnanceEquipListResult(MapSFurnanceEquipInfo furnaceEquipList)
        => onrequestMemberFurnanceEquipListResult?.Invoke(furnaceEquipList);

    public event on_RequestMineHolePvPOpponent onRequestMineHolePvPOpponent;
    public void On_RequestMineHolePvPOpponent(vectoPvPOpponentInfos infoVec)
        => onRequestMineHolePvPOpponent?.Invoke(infoVec);

    public event longDelegate onRequestMineHoleStatusResult;
    /// <summary>
    /// The long is a mine ID.
    /// </summary>
    public void On_RequestMineHoleStatusResult(long mineID) { onRequestMineHoleStatusResult?.Invoke(mineID); }

    public event on_FurnanceEquipList onrequestMyFurnanceEquipListResult;
    /// <summary>
    /// Member and own furnace lists share a delegate but raise separate events. Both event names
    /// have a lowercase r after on.
    /// </summary>
    public void On_requestMyFurnanceEquipListResult(MapSFurnanceEquipInfo furnaceEquipList)
        => onrequestMyFurnanceEquipListResult?.Invoke(furnaceEquipList);

    public event on_RequestPveActivityLeaderboardOK onRequestPveActivityLeaderboardOK;
    public void On_RequestPveActivityLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard)
        => onRequestPveActivityLeaderboardOK?.Invoke(leaderboardType, leadboard);

    public event voidDelegate onRequestPvPOpponentFailed;
    public void On_RequestPvPOpponentFailed() { onRequestPvPOpponentFailed?.Invoke(); }

    public event voidDelegate onRequestPvPRankResult;
    public void On_RequestPvPRankResult() { onRequestPvPRankResult?.Invoke(); }

    public event on_RequestPVPShop onRequestPVPShop;
    /// <summary>
    /// Compared with On_ShopUpdate, the PvP shop adds pvpMoney and drops the ShopType.
    /// </summary>
    public void On_RequestPVPShop(vectorInt pvpList, int pvpMoney, int state, int refreshGold, long freshTime)
        => onRequestPVPShop?.Invoke(pvpList, pvpMoney, state, refreshGold, freshTime);

    public event on_RequestShopBoxData onRequestShopBoxData;
    /// <summary>
    /// The raiser is On_requestShopBoxData, with a lowercase r, while the event is
    /// onRequestShopBoxData.
    /// </summary>
    public void On_requestShopBoxData(mapIntInt boxData) { onRequestShopBoxData?.Invoke(boxData); }

    public event voidDelegate onResetGuildBossAttackCountResult;
    public void On_ResetGuildBossAttackCountResult() { onResetGuildBossAttackCountResult?.Invoke(); }

    public event on_ReviveIslandCardResult onResetGuildMap;
    public void On_ResetGuildMap(int mapID) { onResetGuildMap?.Invoke(mapID); }

    public event voidDelegate onResetLostIslandResultOK;
    public void On_ResetLostIslandResultOK() { onResetLostIslandResultOK?.Invoke(); }

    public event on_ReviveIslandCardResult onReviveIslandCardResult;
    /// <summary>
    /// The map ID above and the card slot here each go through the single-int delegate.
    /// </summary>
    public void On_ReviveIslandCardResult(int slot) { onReviveIslandCardResult?.Invoke(slot); }

    public event on_SearchClanList onSearchClanList;
    public void On_SearchClanList(List<GuildInfo> guildList) { onSearchClanList?.Invoke(guildList); }

    public event voidDelegate onselectCaptainCardResult;
    public void On_selectCaptainCardResult() { onselectCaptainCardResult?.Invoke(); }

    public event voidDelegate onselectDefCardArrayResult;
    public void On_selectDefCardArrayResult() { onselectDefCardArrayResult?.Invoke(); }

    public event voidDelegate onselectMaxPowerCardArrayResult;
    /// <summary>
    /// Captain, defence array and max-power array selections raise three events that all start with
    /// a lowercase s after on.
    /// </summary>
    public void On_selectMaxPowerCardArrayResult() { onselectMaxPowerCardArrayResult?.Invoke(); }

    public event on_SellItem onSellItem;
    /// <summary>
    /// Uses the same on_SellItem type as onAcceptExpeditionResult, passing the server's reason
    /// code.
    /// </summary>
    public void On_SellItem(EServerErrorType reason) { onSellItem?.Invoke(reason); }

    public event voidDelegate onSendCardArrayInfo;
    public void On_SendCardArrayInfo() { onSendCardArrayInfo?.Invoke(); }

    public event voidDelegate onSendDailyReward;
    public void On_SendDailyReward() { onSendDailyReward?.Invoke(); }

    public event voidDelegate onSendLevelupReward;
    public void On_SendLevelupReward() { onSendLevelupReward?.Invoke(); }

    public event voidDelegate onSendMail;
    /// <summary>
    /// On_SendMailOK raises onSendMail, dropping the OK.
    /// </summary>
    public void On_SendMailOK() { onSendMail?.Invoke(); }

    public event voidDelegate onSendMissionList;
    public void On_SendMissionList() { onSendMissionList?.Invoke(); }

    public event voidDelegate onsendServerMineHoleList;
    /// <summary>
    /// Both the raiser and the event use a lowercase s in sendServer.
    /// </summary>
    public void On_sendServerMineHoleList() { onsendServerMineHoleList?.Invoke(); }

    public event on_SendShopRareitemTrackInfo onSendShopRareitemTrackInfo;
    /// <summary>
    /// The flag comes first, then the rare item list.
    /// </summary>
    public void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem)
        => onSendShopRareitemTrackInfo?.Invoke(isUpdate, vectorShopItem);

    // The login server wants the account merged before it gives out a game server. This client
    // has no merge screen, so the login stops here and the start screen reports it like any
    // other login status (popup, login form again).
    public event stringDelegate onServerMergeNotify;
    public void On_ServerMergeNotify(string account)
    {
        LogManager.Log_Error("Server merge required for account " + account);
        // Merge listeners run first. onUserLoginStatus handlers then get the localized
        // tServerMerge text, so a start screen that listens only to login status still reacts.
        onServerMergeNotify?.Invoke(account);
        On_UserLoginStatus(StringLoc.Loc("tServerMerge"));
    }

    public event voidDelegate onSetHireCardResult;
    public void On_SetHireCardResult() { onSetHireCardResult?.Invoke(); }

    public event on_Shop_buy_succeed onShop_buy_succeed;
    /// <summary>
    /// Sends item position, item ID and count bought, in that order. The VIP shop purchase uses the
    /// same type and order on its own event.
    /// </summary>
    public void On_Shop_buy_succeed(int position, int id, int buyCount)
        => onShop_buy_succeed?.Invoke(position, id, buyCount);

    public event on_Shop_request_succeed onShop_request_succeed;
    /// <summary>
    /// Five values in a fixed order, ending with the item list. On_VipShop_request_succeed uses the
    /// same signature on onVipShop_request_succeed.
    /// </summary>
    public void On_Shop_request_succeed(int nextRefreshTime, int playerRefreshCount, int refreshNeedGold, bool hasActivities, vectorShopItems shopItems)
        => onShop_request_succeed?.Invoke(nextRefreshTime, playerRefreshCount, refreshNeedGold, hasActivities, shopItems);

    public event on_ShopUpdate onShopUpdate;
    public void On_ShopUpdate(ShopType shopType, vectorInt shopList, int state, int refreshGold, long freshTime)
        => onShopUpdate?.Invoke(shopType, shopList, state, refreshGold, freshTime);

    public event voidDelegate onSkillPointUpdate;
    public void On_SkillPointUpdate() { onSkillPointUpdate?.Invoke(); }

    public event voidDelegate onSkipPvPCooldown;
    public void On_SkipPvPCooldown() { onSkipPvPCooldown?.Invoke(); }

    public event voidDelegate onSoulSellOk;
    public void On_SoulSellOk() { onSoulSellOk?.Invoke(); }

    public event voidDelegate onSoulUpdate;
    public void On_SoulUpdate() { onSoulUpdate?.Invoke(); }

    public event on_splitComposeAck onsplitComposeAck;
    public void On_splitComposeAck(byte bagID, uint slot) { onsplitComposeAck?.Invoke(bagID, slot); }

    public event on_splitComposeCardAck onsplitComposeCardAck;
    /// <summary>
    /// An item split sends a byte bag ID and one uint slot. The card variant adds both the old and
    /// the new slot, as uint.
    /// </summary>
    public void On_splitComposeCardAck(byte bagID, uint oldSlot, uint newSlot)
        => onsplitComposeCardAck?.Invoke(bagID, oldSlot, newSlot);

    public event voidDelegate onSubmitExpeditionOk;
    public void On_SubmitExpeditionOk() { onSubmitExpeditionOk?.Invoke(); }

    public event on_SubmitExpeditionReq onSubmitExpeditionReq;
    /// <summary>
    /// Sends reward, card slots and friend account, in that order; the account is a string, not an
    /// ID.
    /// </summary>
    public void On_SubmitExpeditionReq(itemInfoSimple pReward, vectorInt slotVec, string friendAccount)
        => onSubmitExpeditionReq?.Invoke(pReward, slotVec, friendAccount);

    public event on_GetFurnanceEquipResult onsubtractEquipComposeTimeResult;
    /// <summary>
    /// subMinute is carried in on_GetFurnanceEquipResult's value parameter, with the equip uuid
    /// first.
    /// </summary>
    public void On_subtractEquipComposeTimeResult(long uuid, int subMinute)
        => onsubtractEquipComposeTimeResult?.Invoke(uuid, subMinute);

    public event voidDelegate onsubtractFurnanceLevelupTimeResult;
    public void On_subtractFurnanceLevelupTimeResult() { onsubtractFurnanceLevelupTimeResult?.Invoke(); }

    public event on_SupperSweepMap onSupperSweepMap;
    public void On_SupperSweepMap(int mapID, vectorSweepReward reward, vectorSweepReward specialReward)
        => onSupperSweepMap?.Invoke(mapID, reward, specialReward);

    public event on_SweepMap onSweepMap;
    /// <summary>
    /// Super sweep rewards are vectorSweepReward, while ordinary sweep rewards are
    /// vectorRewardItems, so a handler for one cannot be attached to the other.
    /// </summary>
    public void On_SweepMap(int mapID, vectorRewardItems reward, vectorRewardItems specialReward)
        => onSweepMap?.Invoke(mapID, reward, specialReward);

    // The server refused an exchange as over the day's limit: the day's count is at the limit.
    public event voidDelegate onTouchStoneShowPopUp;
    public void On_TouchStoneShowPopUp()
    {
        // Overwrites rather than increments. If the VIP touchstone limit is 5, CoinBuy becomes 5
        // whatever the local count was, and it is set before the event so handlers read the capped
        // value.
        PlayerInfomation.Instance.CoinBuy = PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_TouchStone);
        onTouchStoneShowPopUp?.Invoke();
    }

    public event longDelegate onUdpatePlayerUseInfo;
    /// <summary>
    /// The Udpate spelling appears in both the raiser and the event. The long is a player ID.
    /// </summary>
    public void On_UdpatePlayerUseInfo(long playerID) { onUdpatePlayerUseInfo?.Invoke(playerID); }

    public event voidDelegate onUnEquipCardArrayResult;
    public void On_UnEquipCardArrayResult() { onUnEquipCardArrayResult?.Invoke(); }

    public event voidDelegate onUninstallEquipOk;
    public void On_UninstallEquipOk() { onUninstallEquipOk?.Invoke(); }

    public event on_CompleteAchievement onUnsetHireCardResult;
    /// <summary>
    /// A handler written for achievements would read sellMoney as achievementID, so attach only
    /// handlers meant for this event.
    /// </summary>
    public void On_UnsetHireCardResult(int sellMoney, int timeMoney)
        => onUnsetHireCardResult?.Invoke(sellMoney, timeMoney);

    public event voidDelegate onUpdate_MyPveEventRank;
    /// <summary>
    /// These three events keep underscores: onUpdate_MyPveEventRank, onUpdate_PVEActivity and
    /// onUpdate_PveActivityPoint.
    /// </summary>
    public void On_Update_MyPveEventRank() { onUpdate_MyPveEventRank?.Invoke(); }

    public event voidDelegate onUpdate_PVEActivity;
    public void On_Update_PVEActivity() { onUpdate_PVEActivity?.Invoke(); }

    public event voidDelegate onUpdate_PveActivityPoint;
    public void On_Update_PveActivityPoint() { onUpdate_PveActivityPoint?.Invoke(); }

    public event on_GetWorldBoss onUpdateBossInfo;
    /// <summary>
    /// Sends the same SBossInfo payload as the world boss result, but on its own event.
    /// </summary>
    public void On_UpdateBossInfo(SBossInfo bossInfo) { onUpdateBossInfo?.Invoke(bossInfo); }

    public event voidDelegate onUpdateBossLeftNum;
    public void On_UpdateBossLeftNum() { onUpdateBossLeftNum?.Invoke(); }

    public event on_UpdateBoxGachaInfo onUpdateBoxGachaInfo;
    /// <summary>
    /// Sends the gacha map, then the non-activity card count, then the total card count.
    /// </summary>
    public void On_UpdateBoxGachaInfo(GachaInfoMap limitedNumberCardMap, int notActivityCardNumber, int allCardNumber)
        => onUpdateBoxGachaInfo?.Invoke(limitedNumberCardMap, notActivityCardNumber, allCardNumber);

    public event voidDelegate onUpdateCardArrayInfoResult;
    public void On_UpdateCardArrayInfoResult() { onUpdateCardArrayInfoResult?.Invoke(); }

    public event on_CompleteAchievement onUpdateCompleteAchievement;
    /// <summary>
    /// Sends the same pair as On_CompleteAchievement but on a separate event, so listeners to one
    /// miss the other.
    /// </summary>
    public void On_UpdateCompleteAchievement(int achievementID, int rewardID)
        => onUpdateCompleteAchievement?.Invoke(achievementID, rewardID);

    public event voidDelegate onUpdateDayOnlineReward;
    public void On_UpdateDayOnlineReward() { onUpdateDayOnlineReward?.Invoke(); }

    public event voidDelegate onUpdateExpCard;
    public void On_UpdateExpCard() { onUpdateExpCard?.Invoke(); }

    public event on_AddExpeditionData onUpdateExpeditionData;
    /// <summary>
    /// The delegate type is named for adding expedition data, but this raises
    /// onUpdateExpeditionData.
    /// </summary>
    public void On_UpdateExpeditionData(SExpeditionReset expeditionData)
        => onUpdateExpeditionData?.Invoke(expeditionData);

    public event voidDelegate onUpdateExpeditionStarNum;
    public void On_UpdateExpeditionStarNum() { onUpdateExpeditionStarNum?.Invoke(); }

    public event on_UpdateExpeditionTask onUpdateExpeditionTask;
    /// <summary>
    /// The operation type comes first; On_LocUpdateExpeditionTask sends a task without one.
    /// </summary>
    public void On_UpdateExpeditionTask(EOpreateType opType, SExpeditionTask taskData)
        => onUpdateExpeditionTask?.Invoke(opType, taskData);

    public event voidDelegate onUpdateExpedtionEnergy;
    /// <summary>
    /// The Expedtion spelling appears in both the raiser and the event.
    /// </summary>
    public void On_UpdateExpedtionEnergy() { onUpdateExpedtionEnergy?.Invoke(); }

    public event voidDelegate onUpdateFight5RankInfo;
    public void On_UpdateFight5RankInfo() { onUpdateFight5RankInfo?.Invoke(); }

    public event voidDelegate onUpdateFreeDrawCount;
    public void On_UpdateFreeDrawCount() { onUpdateFreeDrawCount?.Invoke(); }

    public event on_Shop_buy_succeed onUpdateFreeShopCardBagBegin;
    /// <summary>
    /// cardbagID, isBegin and leftTime fill the shop purchase delegate's position, id and buyCount
    /// parameters, in that order.
    /// </summary>
    public void On_UpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
        => onUpdateFreeShopCardBagBegin?.Invoke(cardbagID, isBegin, leftTime);

    public event voidDelegate onUpdateFriend;
    public void On_UpdateFriend() { onUpdateFriend?.Invoke(); }

    public event on_UpdateGuildExpedition onUpdateGuildExpedition;
    public void On_UpdateGuildExpedition(SGuildExpeditionTask guildExpedition)
        => onUpdateGuildExpedition?.Invoke(guildExpedition);

    public event voidDelegate onUpdateLiveness;
    public void On_UpdateLiveness() { onUpdateLiveness?.Invoke(); }

    public event voidDelegate onUpdateLostIslandMoney;
    public void On_UpdateLostIslandMoney() { onUpdateLostIslandMoney?.Invoke(); }

    public event voidDelegate onUpdateMapStar;
    public void On_UpdateMapStar() { onUpdateMapStar?.Invoke(); }

    public event voidDelegate onupdateMineHoleManageInfo;
    public void On_updateMineHoleManageInfo() { onupdateMineHoleManageInfo?.Invoke(); }

    public event on_UpdateMineHoleSimpleInfo onUpdateMineHoleSimpleInfo;
    public void On_UpdateMineHoleSimpleInfo(OperationResponse operation, MineHoleSimpleInfo info)
        => onUpdateMineHoleSimpleInfo?.Invoke(operation, info);

    public event on_updateMineInviteInfo onupdateMineInviteInfo;
    public void On_updateMineInviteInfo(MineHoleInviteInfo inviteInfo) { onupdateMineInviteInfo?.Invoke(inviteInfo); }

    public event voidDelegate onUpdateMonthCardLeftDay;
    public void On_UpdateMonthCardLeftDay() { onUpdateMonthCardLeftDay?.Invoke(); }

    public event on_UpdateMineHoleSimpleInfo onUpdateMyAssistantMineInfo;
    /// <summary>
    /// Own mine and assistant mine updates share a type: the operation response comes first, then
    /// the mine summary.
    /// </summary>
    public void On_UpdateMyAssistantMineInfo(OperationResponse operation, MineHoleSimpleInfo info)
        => onUpdateMyAssistantMineInfo?.Invoke(operation, info);

    public event on_UpdatePlayerBossInfo onUpdatePlayerBossInfo;
    public void On_UpdatePlayerBossInfo(SPlayerBossInfo playerBossInfo)
        => onUpdatePlayerBossInfo?.Invoke(playerBossInfo);

    public event voidDelegate onUpdatePlayerGuildExpedition;
    public void On_UpdatePlayerGuildExpedition() { onUpdatePlayerGuildExpedition?.Invoke(); }

    public event voidDelegate OnUpdatePvpLeftNum;
    /// <summary>
    /// The event name has a capital O: OnUpdatePvpLeftNum.
    /// </summary>
    public void On_UpdatePvpLeftNum() { OnUpdatePvpLeftNum?.Invoke(); }

    public event on_ReviveIslandCardResult on_UpdatePvpMoney;
    /// <summary>
    /// The event is on_UpdatePvpMoney, with the new money as the int.
    /// </summary>
    public void On_UpdatePvpMoney(int money) { on_UpdatePvpMoney?.Invoke(money); }

    public event voidDelegate onUpdateRaidBossDropId;
    public void On_UpdateRaidBossDropId() { onUpdateRaidBossDropId?.Invoke(); }

    public event voidDelegate onUpdateServerCode;
    public void On_UpdateServerCode() { onUpdateServerCode?.Invoke(); }

    public event voidDelegate onUpdateSevenDaysData;
    public void On_UpdateSevenDaysData() { onUpdateSevenDaysData?.Invoke(); }

    public event voidDelegate onUpdateVIPinfo;
    public void On_UpdateVIPinfo() { onUpdateVIPinfo?.Invoke(); }

    public event voidDelegate onUserLoginOK;
    public void On_UserLoginOK() { onUserLoginOK?.Invoke(); }

    public event stringDelegate onUserLoginStatus;
    /// <summary>
    /// Login success carries nothing, while login status carries text; On_ServerMergeNotify also
    /// routes its message through here.
    /// </summary>
    public void On_UserLoginStatus(string status) { onUserLoginStatus?.Invoke(status); }

    public event on_Shop_buy_succeed onVipShop_buy_succeed;
    public void On_VipShop_buy_succeed(int position, int id, int buyCount)
        => onVipShop_buy_succeed?.Invoke(position, id, buyCount);

    public event on_Shop_request_succeed onVipShop_request_succeed;
    public void On_VipShop_request_succeed(int nextRefreshTime, int playerRefreshCount, int refreshNeedGold, bool hasActivities, vectorShopItems shopItems)
        => onVipShop_request_succeed?.Invoke(nextRefreshTime, playerRefreshCount, refreshNeedGold, hasActivities, shopItems);

    public event voidDelegate onUpdateGetDedicate;
    /// <summary>
    /// This raiser has no underscore, OnUpdateGetDedicate, unlike the On_ methods.
    /// </summary>
    public void OnUpdateGetDedicate() { onUpdateGetDedicate?.Invoke(); }

    public event on_GetIslandRewardResult onRequestFirstChargeRewardBag;
    /// <summary>
    /// First charge reward items use the island reward delegate type.
    /// </summary>
    public void RequestFirstChargeRewardBag(vectorRewardItems vectorItem)
        => onRequestFirstChargeRewardBag?.Invoke(vectorItem);

    public event voidDelegate onSettlementDlgClose;
    /// <summary>
    /// The plain-named raisers from here to the end carry no data, and each invokes only its own
    /// event.
    /// </summary>
    public void SettlementDlgClose() { onSettlementDlgClose?.Invoke(); }

    public event voidDelegate onUpdateChatLightState;
    public void UpdateChatLightState() { onUpdateChatLightState?.Invoke(); }

    public event voidDelegate onUpdateLeftTimeMap;
    public void UpdateLeftTimeMap() { onUpdateLeftTimeMap?.Invoke(); }

    public event voidDelegate onUpdatePVENum;
    public void UpdatePVENum() { onUpdatePVENum?.Invoke(); }

    // Subscribed by panels, but no reply handler in the code raises these.
    public event on_GetBossListResult onGetBossListResult;
    public event longDelegate onGiveEnergyResult;
    public event voidDelegate onLeftTimeClose;
    public void On_LeftTimeClose() { onLeftTimeClose?.Invoke(); }
    public event voidDelegate onWaitTimeOut;
}
