/*
 * Handles the game server's replies and pushes for this session client; the server calls each On_
 * method through ProtocolGame_ICallbackReceiver. A typical handler closes the wait indicator with
 * PanelManagerCtrl.HideWait, writes the received values into the shared PlayerInfomation.Instance
 * or another static holder, and then either tells MenuObject.Instance to refresh or shows a
 * localized error popup. Login runs as a chain across several handlers. A token reply sends the
 * UserLogin request, and the login reply records the account. The account-details push then fills
 * the player state and sends a batch of follow-up requests. Many handlers only log their arguments
 * or have empty bodies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Linq;

namespace ClientCSharp.Logic
{
    // 注册网络事件回调, 所有的请求接口都在这里完成
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Static callback run by On_UserNeedRecoverFightResult when the server reports a true
        /// flag. It starts as null, and while it is null that reply has no effect. Because it is
        /// static, one assignment serves every SessionGameClient instance until another assignment
        /// replaces it.
        /// </summary>
        public static reconnectSucessDelegate RecoverFightCall = null;

        /// <summary>
        /// Joins the three GUID parts with hyphens in worldID, gameID, serialID order, using
        /// Convert.ToString on each. For example, worldID 1, gameID 2 and serialID 300 give
        /// "1-2-300". No padding is added, so the string length depends on the digits in each part.
        /// </summary>
        public string ConvertGuidToString(ItemGuid guid)
        {
            string text = Convert.ToString(guid.worldID) + "-" + Convert.ToString(guid.gameID) + "-" + Convert.ToString(guid.serialID);
            return text;
        }

        /// <summary>
        /// Reads the value as a number of seconds since 1970-01-01. The epoch is first converted to
        /// local time and the seconds are added after that, so 86400 gives one day past the local
        /// form of the epoch. Negative values count backwards. DateTime.ToString formats the
        /// result, so its layout follows the current culture.
        /// </summary>
        public string ConvertTimeToString(long data)
        {
            DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds((double)data);
            return time.ToString();
        }

        //-------------------------------------------------------------
        // Shop
        //-------------------------------------------------------------
        //购买物品
        //付款结果
        public void On_BuyItemResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_BuyItemResult {0}", reason.GetString()));
            // The wait indicator is closed before any branch runs, so every outcome leaves the
            // screen unblocked, including the menu-handled ones.
            PanelManagerCtrl.HideWait();
            if (reason.Get() == (int)EServerErrorType.ESET_Success)
            {
                Debug.LogError("Into Shop");
                // On success the menu confirms the purchase first, and the success sound plays
                // after that.
                MenuObject.Instance.On_BuyItemOK();
                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else if (reason.Get() == (int)EServerErrorType.ESET_NotEnoughCoin)
            {
                // A coin or gold shortfall goes to its own menu handler and shows no generic popup
                // from here.
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (reason.Get() == (int)EServerErrorType.ESET_NotEnoughGold)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                // Every other code plays the failure sound and then shows the localized text for
                // that code.
                SoundManager.Instance.uiSounds.Play("MW-SFX-UI-Failure", SoundManager.Instance.gameObject);
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        //交换物品格子结果
        public void On_SwapItemFailed(EServerErrorType reason)
        {
            // A failed swap only shows the localized error. The wait indicator is not touched
            // here.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }

        // 技能CD通知
        public void On_SkillCooldownNotiry(byte bagID, uint slot, int skillID)
        {
            // Only the skill ID is logged. The bag ID and slot are not read.
            LogManager.Log_Debug(string.Format("On_SkillCooldownNotiry {0}", skillID));
        }


        //技能CD加速
        public void On_SpeedUpSkillCooldownResult(EServerErrorType result, byte srcbagID, uint srcslot, int skillID, ESkillSpeedUpType speedUpType, long cooldownTime)
        {
            LogManager.Log_Debug(string.Format("On_SpeedUpSkillCooldownResult {0}", result.GetString()));
            // Only a failure gives visible feedback. On success the handler just closes the wait
            // indicator, and the bag, slot, skill, speed-up type and cooldown time are not read.
            PanelManagerCtrl.HideWait();
            if (result.Get() != (int)EServerErrorType.ESET_Success)
            {                
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                return;
            }
        }

        public void On_UpdateSkillTrainNum(int num)
        {
        }

        //技能冷却的数量改变
        public void On_UpdateSkillCooldownNum(int num)
        {
            LogManager.Log_Debug(string.Format("On_UpdateSkillCooldownNum {0}", num));
        }

        //卡片图鉴相关
        //卡片图鉴数据
        public void On_UpdateCardSetCollectInfoMap(CardSetCollectInfoMap cardsetInfos)
        {
            // This handler and the three card-collection handlers after it only log a count or an
            // ID. The maps and records they receive are not kept by this code.
            LogManager.Log_Debug(string.Format("On_UpdateCardSetCollectInfoMap {0}", cardsetInfos.Count));
        }

        public void On_UpdateCardSetCollectInfo(SCardSetCollectInfo cardsetInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdateCardSetCollectInfo {0}", cardsetInfo.ID));
        }

        public void On_UpdateCardCollectInfoMap(CardCollectInfoMap cardInfos)
        {
            LogManager.Log_Debug(string.Format("On_UpdateCardCollectInfoMap {0}", cardInfos.Count));
        }

        public void On_UpdateCardCollectInfo(SCardCollectInfo cardInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdateCardCollectInfo {0}", cardInfo.ID));
        }

        public void On_GetCardSetRewardResult(int ID, EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            // The popup shows the localized text for whatever code arrives, so a successful reward
            // claim also produces a popup. The ID argument is not read.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }

        public void On_UseItemResult(int ItemID, EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_UseItemResult {0}", reason.GetString()));
            // Both branches do the same work, in the same order: show the localized text for the
            // code, then close the wait indicator. A successful use therefore also shows a popup.
            if (reason.Get() == (int)EServerErrorType.ESET_Success)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                PanelManagerCtrl.HideWait();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                PanelManagerCtrl.HideWait();
            }
        }



        public void On_UpdateBossRevengeScore(uint bossRevengeScore)
        {
        }
        //-------------------------------------
        //教学相关
        //-------------------------------------
        //发送结果
        public void On_SetPlayerTutorialResult(uint tutorial)
        {
            // Only writes a console line. The returned tutorial value is not stored.
            Console.WriteLine("On_SetPlayerTutorialResult");
        }
        public void On_UpdateElementPowerInfo(SElementPowerInfo elementPower)
        {

        }



        //小游戏（翻牌子）相关
        public void On_UpdateSmallGameTicket(uint ticket)
        {
            Console.WriteLine("On_UpdateSmallGameTicket ticket : {0}", ticket);
        }

        //pvp连胜信息更新
        public void On_UpdatePvpContinueWin(int pvpcontinuewin, long pvpcontinueTime)
        {
        }

        //活动5：更新本地玩家的活动积分
        public void On_UpdateTournamentScore(int tournamentscore)
        {
        }

        //通用活动积分更新通知
        public void On_UpdateEventPoint(int eventPoint)
        {
        }
        //更新玩家当前通关的活动赛道
        public void On_UpdateEventMapID(int eventMapID)
        {
        }
        //-------------------------------------
        // 正常战斗
        //-------------------------------------
        //开始PVE
        public void On_CreateMissionGameFailed(EServerErrorType errType)
        {
            // The wait indicator closes first so that the popups shown below are not blocked.
            PanelManagerCtrl.HideWait();
            // The log line is tagged On_JoinRoomFailed rather than with this handler's name, so
            // searching the logs for this failure needs that tag.
            LogManager.Log_Debug(string.Format("On_JoinRoomFailed, reason:{0}", errType.GetString()));
            // For the unfinished-mission code and ESET_Odd, IsNotNormalShowSuccess is set to true
            // before the menu opens its own popup. Every other code falls back to the generic
            // localized popup.
            if (errType.Get() == (int)EServerErrorType.ESET_UnfinishedMission)
            {
                PlayerInfomation.Instance.IsNotNormalShowSuccess = true;
                MenuObject.Instance.On_PVEStartShowPopUp();
            }
            else if (errType.Get() == (int)EServerErrorType.ESET_Odd)
            {
                PlayerInfomation.Instance.IsNotNormalShowSuccess = true;
                MenuObject.Instance.On_PVEMaxCountShowPopUp();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errType));
            }
        }

        //离开战斗的响应
        public void On_LeaveGameResult(EServerErrorType errType)
        {
            LogManager.Log_Debug(string.Format("On_LeaveGameResult, reason:{0}", errType.GetString()));
            PanelManagerCtrl.HideWait();

            // A failed leave only shows the error, and the player stays where they are.
            if (errType.Get() != (int)EServerErrorType.ESET_Success)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errType));
            }
            else
            {
                // A successful leave is reported through the menu's end-of-match path with
                // EFET_DefeatHand as the end type, three zeros and a null last argument.
                MenuObject.Instance.On_MatchEnd((int)EFightEndType.EFET_DefeatHand, 0, 0, 0, null);
            }
        }

        //小游戏（翻牌游戏）相关
        public void On_CreateSmallGameOK(vectorInt cardList, int ticketID, ESmallGameType gametype)
        {
        }

        public void On_CreateSmallGameFailed(EServerErrorType reason)
        {
        }


        public void On_StartCombatFailed(EServerErrorType reason)
        {
        }


        //战斗开始了
        public void On_OnCombatStart(int mapID)
        {
            Console.WriteLine("On_OnCombatStart, mapID:{0}", mapID);
        }

        public void On_CreateSmallGameResult(EServerErrorType reason)
        {
            Console.WriteLine("On_CreateSmallGameResult, reason:{0}", reason.GetString());
        }

        public void On_CreateSmallGameResult(EServerErrorType reason, vectorInt cardList, ESmallGameType gametype)
        {
        }

        //小游戏（翻牌子）相关
        public void On_StartSmallGameResult(EServerErrorType reason)
        {
            Console.WriteLine("On_StartSmallGameResult, reason:{0}", reason.GetString());
        }

        //小游戏（翻牌子）结果
        public void On_FlipCardResult(byte endFlag, byte rewardID, int resultID, EFlipCardResult result)
        {
            Console.WriteLine("On_FlipCardResult");
        }


        //小游戏（翻牌子）结束
        public void On_EndSmallGame(int endFlag, int rewardID)
        {
            Console.WriteLine("On_EndSmallGame");
        }

        //小游戏（翻牌子）自身翻卡返回协议
        public void On_FlipCardResult(ushort CardIndex, int resultID, EFlipCardResult resultFlag)
        {
        }

        //小游戏（翻牌子）跳过的话请求协议
        //使用跳过按钮返回回来的request
        public void On_QuitSmallGameResult(EServerErrorType reason)
        {
            Console.WriteLine("On_QuitSmallGameResult, reason:{0}", reason.GetString());
        }


        public void On_ExchangeSuperRareCardResult(EServerErrorType result, int cardID)
        {
        }


        public void On_ChatResponse(EChatType chatType, string senderName, string chatMsg)
        {
            LogManager.Log_Debug(string.Format("On_ChatResponse {0} {1}", chatType.Get(), chatMsg));
            // Each message is wrapped once and appended to SavedChatInfo before its type is
            // checked. The history therefore also holds messages of types that do not light the
            // chat flag.
            ChatMessage chatMessage = new ChatMessage(chatType, senderName, chatMsg);
            PlayerInfomation.Instance.SavedChatInfo.Add(chatMessage);
            // Only world, friend, broadcast and guild messages set TopChatObj.ShowLightFlag. Other
            // types are stored and forwarded without it, and this handler never clears the flag.
            if (chatType.Get() == (int)EChatType.ECT_World ||
                chatType.Get() == (int)EChatType.ECT_Friend ||
                chatType.Get() == (int)EChatType.ECT_Broadcast ||
                chatType.Get() == (int)EChatType.ECT_Guild)
            {
                TopChatObj.ShowLightFlag = true;
            }

            // The message is forwarded to the menu for every chat type.
            MenuObject.Instance.On_ChatResponse(chatMessage);
        }

        public void On_ChatFailed(EServerErrorType reason)
        {
            // A chat failure shows the localized reason only. The failed message is not added to
            // SavedChatInfo.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }

        //更新玩家的的新手礼包领取状态标记
        public void On_UpdateUserFirstFlag(uint firstflag)
        {

        }


        // 神觉醒
        public void On_WakeCardResult(EServerErrorType reason)
        {
            Console.WriteLine("On_WakeCardResult, reason:{0}", reason.GetString());
        }

        public void On_updatePopularity(int popularity)
        {

        }
        //-------------------------
        //广场
        public void On_SpeedUpCardPvPCooldownResult(EServerErrorType result)
        {

        }
        public void On_IncreaseFriendMaxNumResult(int num, EServerErrorType result)
        {

        }
        //领取邮件卡钻
        public void On_GetMailKarmaResult(long mailID, EServerErrorType result)
        {

        }
        public void On_GetMailCrystalResult(long mailID, EServerErrorType result)
        {

        }

        //请求自己当前活动的排名
        public void On_RequestEventRankResult(int rank)
        {

        }
        public void On_RequestBossRankResult(long bossDBID, int rank)
        {

        }
        public void On_RequestWorldBossRankResult(long bossDBID, int rank)
        {

        }

        //请求新的世界boss信息协议返回值
        public void On_GetBossListResult(SBossInfo curBoss, SBossInfo nextBoss)
        {
            // Both boss records are read for this log line before any check, so both must be
            // non-null when the reply arrives.
            LogManager.Log_Debug(string.Format("On_GetBossListResult {0} {1} {2} {3}", curBoss.bossID, curBoss.leftHP, nextBoss.bossID, nextBoss.leftHP));
            // A current boss with leftHP at zero or below is replaced by the next one. For
            // example, current leftHP 0 and next leftHP 5000 sends the next boss to the menu. The
            // next boss's own HP is not checked.
            if (curBoss.leftHP <= 0)
            {
                curBoss = nextBoss;
            }
            MenuObject.Instance.On_GetWorldBoss(curBoss);
        }

        //新boss通知
        public void On_NewBossNotify(SBossInfo bossInfo)
        {
            // The elite and guild checks are separate ifs. An elite boss is stored as NewEliteBoss
            // and announced to the menu. A guild boss goes into the static
            // Panel_GuildBossInfo.GuildBossInfo and triggers a liveness refresh. Any other boss
            // type is ignored here.
            if (bossInfo.bossType.Get() == (int)EBossType.EBT_Elite)
            {
                PlayerInfomation.Instance.NewEliteBoss = bossInfo;
                MenuObject.Instance.On_AddNewEliteBossNotify(bossInfo);
            }

            if (bossInfo.bossType.Get() == (int)EBossType.EBT_Guild)
            {
                Panel_GuildBossInfo.GuildBossInfo = bossInfo;
                MenuObject.Instance.On_UpdateLiveness();
            }
        }


        /// <summary>
        /// Boss消失通知
        /// </summary>
        public void On_BossOverNotify(long bossDBID)
        {
            // The menu hears about every ended boss. The stored guild boss is cleared only when
            // its dbID matches the ended one, so the end of a different boss leaves it in place.
            MenuObject.Instance.On_BossOverNotify(bossDBID);

            if (Panel_GuildBossInfo.GuildBossInfo != null && Panel_GuildBossInfo.GuildBossInfo.dbID == bossDBID)
            {
                Panel_GuildBossInfo.GuildBossInfo = null;
                MenuObject.Instance.On_UpdateLiveness();
            }
        }

        public void On_CreateFriendBossResult(EServerErrorType result)
        {

        }
        public void On_CreateBossRevengeResult(EServerErrorType result)
        {

        }

        //更新boss能量值
        public void On_UpdateBossEnergy(int bossEnergy, uint bossEnergyTime)
        {

        }
        //boss主界面显示数字
        public void On_UpdateBossAttackHP(long bossDBID, long hp)
        {

        }

        //挑战boss响应
        public void On_KillBossResult(long bossDBID, EServerErrorType result, EBossAttackType bossAttackType)
        {
            LogManager.Log_Debug("On_KillBossResult" + EServerErrorTypeLoc.GetLocalizedString(result) + " " + bossDBID);
            // The wait indicator closes before the branch. A success stores EGT_Boss as the game
            // type on the shared player info before Menu_Battle is loaded.
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.ESET_Success)
            {
                PlayerInfomation.Instance.GameType = (int)EGameType.EGT_Boss;
                UIManager.LoadScene("Menu_Battle");
            }
            else if (result.Get() == (int)EServerErrorType.ESET_NotEnoughGold)
            {
                // A gold shortfall goes to the menu's gold handler and shows no generic popup. Any
                // other code shows the localized message.
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        //Boss排行榜回包
        public void On_RequestBossLeaderboardOK(ELeaderboardType leaderboardType, long bossDBID, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
        {
            LogManager.Log_Debug("On_RequestBossLeaderboardOK");
            // Boss and world-boss leaderboard replies both end in On_GetBossLeaderboard, and the
            // leaderboard type tells them apart. bossDBID is not passed on.
            MenuObject.Instance.On_GetBossLeaderboard(leaderboardType, leadboard, rank, bossAttackHP);
        }
        public void On_RequestBossLeaderboardFailed(ELeaderboardType leaderboardType, long bossDBID, EServerErrorType result)
        {
            // The leaderboard failure handlers show a popup but do not call HideWait.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        //世界Boss排行榜回包
        public void On_RequestWorldBossLeaderboardOK(ELeaderboardType leaderboardType, long bossDBID, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
        {
            LogManager.Log_Debug("On_RequestWorldBossLeaderboardOK");
            MenuObject.Instance.On_GetBossLeaderboard(leaderboardType, leadboard, rank, bossAttackHP);
        }
        public void On_RequestWorldBossLeaderboardFailed(ELeaderboardType leaderboardType, long bossDBID, EServerErrorType result)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }


        // 日奖励 
        public void On_RequestDayRewardOK(SDayReward rewardSerial, SDayReward rewardAccumulate, int collecD, vectorInt itemVec)
        {

        }
        public void On_RequestDayRewardFailed(EServerErrorType reason)
        {

        }
        //领取 每日奖励全部领取
        public void On_TakeAllDayRewarItemAck(EServerErrorType reason)
        {

        }
        //领取 每日奖励的累计天数显示出来
        public void On_dayRewardRandomItemOK(mapIntInt itemResultMap)
        {

        }
        //领取 每日奖励
        public void On_GetDayRewardResult(EServerErrorType reason)
        {

        }
        //每日奖励买选
        public void On_SelectDayRewardNTF(int DayRewardNum)
        {

        }



        //向对手发起复仇
        //-------------------------------
        //复仇回复
        public void On_RevengePvPOpponentResult(EServerErrorType reason)
        {
        }




        //获得所有的玩家回复力的时候回复力变化
        public void On_UserNeedRecoverFightResult(bool flag, EServerErrorType errType)
        {
			// The registered callback runs only when flag is true and a callback has been
			// assigned. errType is not read in either case.
			if (flag && RecoverFightCall != null)
			{
				RecoverFightCall();
			}
        }

        //战斗时PVE也好PVP也好致敬战斗也好，若玩家未退出游戏则关闭游戏程序的时候要进行战斗重连，获得退回战力
        public void On_UserNotifyInBattle(bool flag)
        {
        }

        //服务器端检查
        public void On_Pong()
        {
            // The heartbeat reply is passed straight to CS_Main, which owns the connection checks.
            CS_Main.Instance.OnPong();
        }

        //--------------
        //伙伴协议
        //..............
        //回复结果
        public void On_ExtendResult(EServerErrorType result, EExtendType extendtype)
        {

        }
        //由于限时运营之手速活动协议改变
        public void On_SendExtendInfoList(mapExtendInfos extendinfolist)
        {

        }
        //给玩家发送伙伴数据
        public void On_SendExtendInfo(SExtendInfo extendinfo)
        {

        }

        //请求当前活动的排行榜数据返回值
        public void On_RequestEventLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, long leadboardTime, int leadboardNum)
        {

        }


        public void On_RequestEventLeaderboardFailed(ELeaderboardType leaderboardType, EServerErrorType result)
        {

        }
        // 推送当前正在发生的活动数据
        public void On_UpdateCurrentEvent(SEventData eventData, vectorEventPointReward rewardVec, bool isValid)
        {

        }
        //推送当前正在进行第世界boss事件
        public void On_UpdateCurrentBossEvent(SEventData eventData, bool isValid)
        {

        }

        public void On_UpdateFriendNickname(string friendAccount, string nickname)
        {
        }

        //-----------------------------
        //任务系列
        //------------------------------

        public void On_SendMissionControlMap(mapMissionControl missionControlMap)
        {

        }

        //更新任务控制器
        public void On_UpdateMissionControl(SMissionControlInfo missionControl, bool isOver)
        {

        }

        //向客户端发送玩家当前的任务部分
        public void On_SendPlayerMissionInfo(mapMissionTrack missionMap)
        {

        }

        //向玩家发送他的任务信息
        public void On_UpdateMissionInfo(SMissionTrackInfo missionTrackInfo)
        {

        }

        //更新任务左侧关卡数
        public void On_UpdateMissionLeftNum(long missionDBID, int leftNum)
        {

        }

        public void On_AcceptMissionResult(long missionDBID, EServerErrorType result)
        {

        }

        public void On_CommitMissionResult(long missionDBID, EServerErrorType result)
        {

        }

        public void On_CancelMissionResult(long missionDBID, EServerErrorType result)
        {

        }
        //----------------------------
        //兑换邀请码回复
        public void On_InviteFriendCodeResult(EServerErrorType result)
        {

        }
        //猩球
        public void On_ProcessPlaynomicsResult(SPlaynomics playernomicsData, EServerErrorType result)
        {

        }
        //发送玩家的猩球界面信息
        public void On_SendPlayerPlaynomicsData(SPlayerPlaynomics playnomicsData)
        {

        }

        public void On_UpdateAccountFriendCodeInfo(uint usedfriendcodecount, uint coderewardlvl)
        {
        }

        public void On_UpdateBossRandNum(int bossRandNum)
        {

        }
        //神秘商店VIPShop
        //请求返回值
        public void On_RequestVIPShopResult(vectorInt viplist, ulong state, int refreshGold, int unlock, ulong freshTime)
        {

        }
        //购买商品的返回值
        public void On_BuyVIPShopItemResult(EServerErrorType reason)
        {

        }

        //解锁升级VIP神秘商店返回值
        public void On_UnlockVIPShopResult(EServerErrorType reason, int ID)
        {

        }

        //刷新的时候完成回复
        public void On_RefreshVIPShopResult(EServerErrorType reason, vectorInt shoplist, ulong state, int refreshGold, int unlock, ulong freshTime)
        {

        }


        public void On_UpdateTodayHot(int DAY, vectorInt itemVec)
        {

        }
        //解锁pvp商店
        public void On_UnlockPvpShopResult(EServerErrorType reason, int ID)
        {

        }
        // 游戏服务器当前时间
        public void On_ServerSystemTimeNotify(long curTime)
        {
            // The server's current time goes to SyncTime, which holds the synchronized clock for
            // the rest of the client.
            SyncTime.Sync(curTime);
        }
        public void On_UpdateUserEnergy(uint energy, uint maxenergy, ulong lastupdateEnergy)//体力更新
        {
            LogManager.Log_Debug(string.Format("On_UpdateUserEnergy {0} {1} {2}", energy, maxenergy, lastupdateEnergy));
            // The uint and ulong values are cast down without range checks. In an unchecked
            // context, any energy above int.MaxValue would therefore become negative.
            PlayerInfomation.Instance.Energy = (int)energy;
            PlayerInfomation.Instance.EnergyMax = (int)maxenergy;
            PlayerInfomation.Instance.EnergyUpdateTime = (long)lastupdateEnergy;
            // The menu refresh runs after all three fields are written, so it reads a complete
            // energy state.
            MenuObject.Instance.On_EnergyUpdate();
        }


        public void On_UpdateMoneyInfo(SMoneyInfo money)
        {
            LogManager.Log_Debug(string.Format("On_UpdateMoneyInfo {0} {1}", money.coin, money.gold));
            // Coin and gold are narrowed to int in the same way. The menu is notified only after
            // both are set.
            PlayerInfomation.Instance.Coin = (int)money.coin;
            PlayerInfomation.Instance.Gold = (int)money.gold;
            MenuObject.Instance.On_MoneyUpdate();
        }

        public void On_UpdateExp(uint level, uint exp, uint nextexp)
        {
            LogManager.Log_Debug(string.Format("On_UpdateExp exp:{0} nextexp:{1}", exp, nextexp));
            // This line runs before PrevLevel is reassigned, so it logs the level pair from the
            // previous update.
            LogManager.Log_Debug("Pre:" + PlayerInfomation.Instance.PrevLevel + "PlayerInfomation.Instance.Level:" + PlayerInfomation.Instance.Level);
            // The old level is captured before Level is overwritten so that the level-up check
            // below can compare the two. For example, stored level 4 and incoming level 5 set
            // PrevLevel to 4 and Level to 5.
            var prelevel = PlayerInfomation.Instance.Level;
            PlayerInfomation.Instance.PrevLevel = prelevel;
            PlayerInfomation.Instance.Level = (int)level;
            PlayerInfomation.Instance.EXP = (int)exp;
            PlayerInfomation.Instance.NeedExp = (int)nextexp;
            MenuObject.Instance.On_ExpUpdate();
            // On_ExpUpdate runs for every update. On_LevelUp runs only when the new level is
            // higher than the captured one, so an equal or lower level skips the unlock handling.
            if (PlayerInfomation.Instance.Level > prelevel)
            {
                LogManager.Log_Debug("Level Up");
                MenuObject.Instance.On_LevelUp();

                // Only the UnlockData entry for the new level is checked. A jump from 4 to 6 looks
                // up key 6 alone. When found, the level is added to UnlockInfo.
                if (DataManager.Instance.UnlockData.ContainsKey(PlayerInfomation.Instance.Level))
                {
                    PlayerInfomation.Instance.UnlockInfo.Add(PlayerInfomation.Instance.Level);

                    // A TutorialId above zero also sets the player's tutorial state. Zero or below
                    // leaves the tutorial state unchanged.
                    if (DataManager.Instance.UnlockData[PlayerInfomation.Instance.Level].TutorialId > 0)
                    {
                        PlayerInfomation.Instance.SetTutorialState(DataManager.Instance.UnlockData[PlayerInfomation.Instance.Level].TutorialId);
                    }
                }
            }
        }

        public void On_NotifySellSoul(int gold, int level)
        {
            // The soul-sale level and gold are stored in TempData.GlobalDatas under "SoulSellLv"
            // and "SoulSellGold" for other code to read. Nothing is shown here.
            TempData.GlobalDatas.AddData("SoulSellLv", level);
            TempData.GlobalDatas.AddData("SoulSellGold", gold);
        }
        public void On_SellSoulResult(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            // The popup appears for every result code, including success. Only a success then
            // calls On_SoulSellOk.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == (int)EServerErrorType.ESET_Success)
            {
                MenuObject.Instance.On_SoulSellOk();
            }
        }





        public void On_RequestTokenResult(EServerErrorType error, string accesstoken)
        {
            Console.WriteLine("On_RequestTokenResult, reason:{0}", error.GetString());
            LogManager.Log_Debug(string.Format("On_RequestTokenResult, reason:{0}", error.GetString()));
            if (error.Get() == (int)EServerErrorType.ESET_Success)
            {
                // subPlatform stays 0 on RuntimePlatform.IPhonePlayer and is set to 1 on every
                // other platform. The value is sent with the login request.
                int subPlatform = 0;

                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                   
                }
                else
                {
                    subPlatform = 1;
                }
                // The token is stored before the login request is sent. On this path the wait
                // indicator stays open, and the login reply handlers below close it.
                PlayerInfomation.Instance.LoginToken = accesstoken;
                // IsLoggedIn is the last argument, so the request shows whether this client has
                // already completed a login, as set by On_UserLoginOK.
                CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.UserLogin(PlayerInfomation.Instance.UserName, PlayerInfomation.Instance.UserType, accesstoken, subPlatform, PlayerInfomation.Instance.IsLoggedIn));
            }
            else
            {
                // A failed token request closes the wait indicator and shows the error, and no
                // login is attempted.
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(error));
            }
        }

		//用户登录响应(返回登录结果)
        public void On_UserLoginOK(bool reconnected, SAccountInfo accountInfo)
        {
            Console.WriteLine("On_UserLoginOK, accountInfo:{0},reconnected{1}", accountInfo.ID, reconnected.ToString());
            LogManager.Log_Debug(string.Format("On_UserLoginOK, accountInfo:{0},reconnected{1}", accountInfo.ID, reconnected.ToString()));

            // The server's account ID and account name are stored, and IsLoggedIn becomes true.
            // Later token replies then send true in their UserLogin request.
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.CharacterID = accountInfo.ID;
            PlayerInfomation.Instance.UserNameServer = accountInfo.account;
            PlayerInfomation.Instance.IsLoggedIn = true;

            // When this is not a reconnection and MainGameUnity.instance exists, the client sends
            // a logout, shuts the communication module down and then tells the menu to log out.
            // The logout is sent before the shutdown so that it goes out on the open connection.
            if (!reconnected && MainGameUnity.instance != null)
            {
                //非重新连接清除重置数据
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UserLogout());
                CS_Main.Instance.g_commModule.Shutdown();
                MenuObject.Instance.On_LogOutGame();
            }

            // Runs after the reset block, whether or not that block ran. It sets the OneSignal tag
            // "uid" to UserID and UserType joined by an underscore, so 42 and 1 give "42_1".
            OneSignal.SendTag("uid", string.Format("{0}_{1}", PlayerInfomation.Instance.UserID, PlayerInfomation.Instance.UserType));
        }


        //用户登录失败
        public void On_UserLoginFailed(EServerErrorType error, long bantime)
        {
            Console.WriteLine("On_UserLoginFailed, error:{0}", EServerErrorTypeLoc.GetLocalizedString(error));
            LogManager.Log_Debug("On_UserLoginFailed " + error.GetString() + " " + bantime);
            // A missing account fades in FirstLogin_Panel and leaves the connection open.
            if (error.Get() == (int)EServerErrorType.ESET_AccountNotExist)
            {

                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.BringIn("FirstLogin_Panel", SwitchType.Fade);
            }
            else
            {
                // Any other error shows the popup, shuts the communication module down and sets
                // the menu's login status to the localized "tLoginFail" text.
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(error));
                CS_Main.Instance.g_commModule.Shutdown();
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFail"));
                
            }
        }

        //用户创建新账号
        public void On_UserCreateAccountResult(EServerErrorType result)
        {
            Console.WriteLine("On_UserCreateAccountResult , error:{0}", result.GetString());
            LogManager.Log_Debug(string.Format("On_UserCreateAccountResult, {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            // Every non-success code shows its popup. On success this handler only closes the wait
            // indicator.
            if (result.Get() != (int)EServerErrorType.ESET_Success)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            // These two codes also reopen FirstLogin_Panel after their popup, so the player can
            // enter a different name.
            if (result.Get() == (int)EServerErrorType.ESET_UserExist ||
                result.Get() == (int)EServerErrorType.ESET_InvalidName)
            {
                PanelManagerCtrl.BringIn("FirstLogin_Panel", SwitchType.Fade);
            }
        }

        //更新咕噜咕噜昵称
        public void On_RenameNicknameOK(string nickname)
        {
            Console.WriteLine("On_RenameNicknameOK , nickname:{0}", nickname);
            LogManager.Log_Debug(string.Format("On_RenameNicknameOK , nickname:{0}", nickname));
            // The new nickname is stored and saved locally before the menu refreshes. The wait
            // indicator is closed last.
            PlayerInfomation.Instance.NickName = nickname;
            PlayerInfoDataTool.SaveNickNameInLocal();
            MenuObject.Instance.On_NicknameUpdate();
            PanelManagerCtrl.HideWait();
        }

        //更新咕噜咕噜昵称失败
        public void On_RenameNicknameFailed(EServerErrorType errorType)
        {
            Console.WriteLine("On_RenameNicknameFailed , error:{0}", errorType.GetString());
            LogManager.Log_Debug(string.Format("On_RenameNicknameFailed , EServerErrorType:{0}", errorType.GetString()));
            // The error popup comes first. The panel is then brought in, and SetRename is called
            // on the component looked up by the same panel name. The wait indicator is closed
            // last.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorType));
            PanelManagerCtrl.BringIn("FirstLogin_Panel", SwitchType.Fade);
            PanelManagerCtrl.GetPanelComponent<Panel_FirstLogin>("FirstLogin_Panel").SetRename();
            PanelManagerCtrl.HideWait();
        }



        //更新玩家账户的详细信息
        public void On_UpdateAccountDetailsInfo(SAccountDetailInfo detailsinfo)
        {
            // Copies the pushed account details into the shared player state field by field. The
            // numeric fields are narrowed to int without range checks.
            PlayerInfomation.Instance.NickName = detailsinfo.nickname;
            PlayerInfomation.Instance.Level = (int)detailsinfo.level;
            PlayerInfomation.Instance.EXP = (int)detailsinfo.exp;
            PlayerInfomation.Instance.NeedExp = (int)detailsinfo.nextexp;
            PlayerInfomation.Instance.Energy = (int)detailsinfo.energy;
            PlayerInfomation.Instance.EnergyUpdateTime = (int)detailsinfo.lastupdateEnergy;
            PlayerInfomation.Instance.MissionState = detailsinfo.mission;
            PlayerInfomation.Instance.MissionStateHard = detailsinfo.hardMission;
            PlayerInfomation.Instance.MissionStatenigHtmare = detailsinfo.nightmareMission;
            // UpdateNewPlayer runs right after MissionState is assigned because it reads that
            // value and may rewrite it. Calling it earlier would act on the previous state.
            UpdateNewPlayer();
            PlayerInfomation.Instance.SkillPoint = detailsinfo.skillPoint;
            PlayerInfomation.Instance.SkillPointUpdateTime = (int)detailsinfo.lastUpdateSkillPoint;
            PlayerInfomation.Instance.TutorialState = (int)detailsinfo.tutorial;
            PlayerInfomation.Instance.Soul = detailsinfo.soul;
            PlayerInfomation.Instance.pvpLeftNum = detailsinfo.pvpLeftNum;
            PlayerInfomation.Instance.PvpNextTime = detailsinfo.pvpNextTime;
            PlayerInfomation.Instance.PVPRank = detailsinfo.pvpRank;
            PlayerInfomation.Instance.pvpMoney = detailsinfo.pvpMoney;
            PlayerInfomation.Instance.LostIslandMoney = detailsinfo.honor;
            PlayerInfomation.Instance.BossLeftNum = detailsinfo.bossLeftNum;
            PlayerInfomation.Instance.BossMoney = detailsinfo.energyStone;
            PlayerInfomation.Instance.isFirstCharged = detailsinfo.isFirstCharged;
            PlayerInfomation.Instance.isGotten = detailsinfo.isGotten;
            PlayerInfomation.Instance.Friendreferrer = detailsinfo.friendreferrer;
            PlayerInfomation.Instance.RecvHopeNum = detailsinfo.getEnergyNum;
            PlayerInfomation.Instance.GuildExpeditionEnergy = detailsinfo.ExpeditionEnergy;

            //登录后请求各项数据
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestMapStarInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestDayOnlineRewardInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetRelationData());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestMapInfoData());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPveMapCountInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.MissionListReq());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestLevelupRewardList());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestDailyRewardList());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPlayerMail());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyAllMineData());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyInviteInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyAssistantMineInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestPVEActivity());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildBoss());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildExpeditionReq());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDailyStatus_request());
            // The batch of requests above is sent without waiting for any reply, and the replies
            // come back through other callbacks. The nickname save and the menu's login-complete
            // call therefore run before any of that data has been received.
            PlayerInfoDataTool.SaveNickNameInLocal();
            MenuObject.Instance.On_UserLoginOK();
        }

        //新玩家的关卡进度修正
        private void UpdateNewPlayer()
        {
            // Rewrites the mission state only when PlayerInfoDataTool.isNewPlay reports a new
            // player. The mapping is 10001 to 10101, 10002 to 10102 and 10003 to 10103, and any
            // other value is left as it is. For example, a new player pushed with 10002 ends up
            // with 10102.
            if (PlayerInfoDataTool.isNewPlay())
            {
                if (PlayerInfomation.Instance.MissionState == 10001)
                {
                    PlayerInfomation.Instance.MissionState = 10101;
                }
                else if (PlayerInfomation.Instance.MissionState == 10002)
                {
                    PlayerInfomation.Instance.MissionState = 10102;
                }
                else if (PlayerInfomation.Instance.MissionState == 10003)
                {
                    PlayerInfomation.Instance.MissionState = 10103;
                }
            }
        }

        //卡组信息
        public void On_SendCardArrayInfo(SCardArry carArrayInfo)
        {
            LogManager.Log_Debug("On_SendCardArrayInfo Log_Error:" + DateTime.UtcNow);
            // Decks 1 to 4 are each replaced by a fresh DeckInfo with its ID set, which discards
            // their earlier contents. A deck ID missing from the map stays empty.
            for (int i = 0; i < 4; i++)
            {
                int deckID = i + 1;
                PlayerInfomation.Instance.DeckData[deckID] = new DeckInfo();
                PlayerInfomation.Instance.DeckData[deckID].ID = deckID;
                if (carArrayInfo.carArray.ContainsKey((uint)deckID))
                {
                    // Map keys are uint, so the deck ID is cast for both the lookup and the read.
                    CardArrayCardInfoMap cardMap = carArrayInfo.carArray[(uint)deckID];
                    DeckInfo deck = PlayerInfomation.Instance.DeckData[deckID];
                    foreach (KeyValuePair<uint, SCardArrayCardInfo> card in cardMap)
                    {
                        // Each card's map key is cast to int and passed as the slot index,
                        // together with that card's data.
                        deck.UpdateCardInfo((int)card.Key, card.Value);
                    }
                }
            }

            // The defense deck object is reused rather than recreated, and only its ID is reset.
            // Only the slots present in the received map go through UpdateCardInfo.
            PlayerInfomation.Instance.DefDeck.ID = GameEnum.DefTeamID;
            if (carArrayInfo.carArray.ContainsKey((uint)GameEnum.DefTeamID))
            {
                CardArrayCardInfoMap defCardMap = carArrayInfo.carArray[(uint)GameEnum.DefTeamID];
                foreach (KeyValuePair<uint, SCardArrayCardInfo> card in defCardMap)
                {
                    PlayerInfomation.Instance.DefDeck.UpdateCardInfo((int)card.Key, card.Value);
                }
            }
            // The menu is notified only after the four decks and the defense deck are all built.
            MenuObject.Instance.On_SendCardArrayInfo();
        }
    }
}
