/*
 * Handles server replies and server pushes for the arena, equipment, achievements, mail, the lost
 * island, map sweeps, shop purchases, recharge and guilds. Each callback logs; request results
 * usually hide the waiting indicator first, write the new values into the PlayerInfomation
 * singleton and then call a MenuObject method so the screens refresh. Result handlers branch on
 * reason.Get(). Success goes to a feature-specific MenuObject method, gold or coin shortages and a
 * few other codes open dedicated MenuObject dialogs, and any other code becomes a popup with the
 * localized error text. Cached maps such as AchievementRewardFlag, AchievementProgress and
 * KeyValueRMap are merged entry by entry, so keys the server leaves out keep their old values. The
 * IsNotNormalShowSuccess flag links calls: sweep failures set it, and the next successful energy
 * purchase skips its success popup and clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ClientCSharp.Logic
{
    /// <summary>
    /// 本类实现了自动向用户发送消息
    /// </summary>
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        ////////////////////////////////////////////////////////////////
        #region 竞技场
        /// <summary>
        /// 快速竞技
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="pvpNextTime"></param>
        public void On_SkipPvPCooldownResult(EServerErrorType reason, int pvpNextTime)
        {
            LogManager.Log_Debug(string.Format("On_SkipPvPCooldownResult {0}", pvpNextTime));
            // The waiting indicator is hidden before branching, so it closes for every outcome,
            // including the gold-shortage path that shows no popup.
            PanelManagerCtrl.HideWait(); 
            // On success the localized success text is shown and the returned next PvP time is
            // stored before MenuObject is told, so the menu reads the updated cooldown. A gold
            // shortage opens the dedicated no-gold dialog instead of a popup, and any other code
            // shows its localized text.
            if (reason.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
                PlayerInfomation.Instance.PvpNextTime = pvpNextTime;
                MenuObject.Instance.On_SkipPvPCooldown();
            }
            else if (reason.Get() == EServerErrorType.ServerErrorType_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }
        /// <summary>
        /// 领取竞技排名奖励结果
        /// </summary>
        /// <param name="result"></param>
        public void On_GetPvpRankRwardResult(EServerErrorType result)
        {
            // Both branches show the same localized popup, so the player sees the server's message
            // whether or not the claim worked. No cached state is changed here.
            LogManager.Log_Error(string.Format("On_GetPvpRankRwardResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        /// <summary>
        /// 更新竞技冷却时间
        /// </summary>
        /// <param name="pvpLeftTime"></param>
        public void On_UpdatePvpLeftTime(int pvpLeftTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdatePvpLeftTime:{0}", pvpLeftTime));
            // This is a server push with no waiting indicator to close. The value overwrites the
            // same PvpNextTime field that On_SkipPvPCooldownResult writes, and no menu refresh is
            // triggered here.
            PlayerInfomation.Instance.PvpNextTime = pvpLeftTime;
        }
        /// <summary>
        /// 请求PVP排行榜成功
        /// </summary>
        /// <param name="leaderboardType"></param>
        /// <param name="leadboard"></param>
        public void On_RequestPvPLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard)
        {
            LogManager.Log_Debug(string.Format("On_RequestPvPLeaderboardOK"));
            PanelManagerCtrl.HideWait();
            // Each server leaderboard entry is wrapped in a PlayerInfo in the server's order. An
            // empty vector yields an empty list, which is still passed to the menu together with
            // its leaderboard type.
            List<PlayerInfo> infoList = new List<PlayerInfo>();
            foreach (SPvPLeaderBoardInfo item in leadboard)
            {
                infoList.Add(new PlayerInfo(item));
            }
            MenuObject.Instance.On_GetLeaderboardList(leaderboardType, infoList);
        }
        /// <summary>
        /// 请求PVP排行榜失败
        /// </summary>
        /// <param name="leaderboardType"></param>
        /// <param name="result"></param>
        public void On_RequestPvPLeaderboardFailed(ELeaderboardType leaderboardType, EServerErrorType result)
        {
            LogManager.Log_Error(string.Format("On_RequestPvPLeaderboardFailed:"));
            // On failure only the indicator is closed and the localized reason is shown. The menu
            // gets no list, so it keeps whatever leaderboard it showed before.
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }

        /// <summary>
        /// Handles the result of buying extra arena attempts. The server sends back the resulting
        /// remaining count together with the result code.
        /// </summary>
        public void On_BuyPvpNumResult(int pvpLeftNum, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuyPvpNumResult " + result.GetString()));
            PanelManagerCtrl.HideWait();
            // The remaining count is stored before the result is checked, so even a failed
            // purchase leaves PlayerInfomation holding the count the server sent back.
            PlayerInfomation.Instance.pvpLeftNum = pvpLeftNum;
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // On success the count display refreshes first and then the success text appears.
                // A gold shortage goes to the no-gold dialog without a popup, and other codes show
                // their localized text.
                MenuObject.Instance.On_UpdatePvpLeftNum();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// 更新当前锦标赛信息
        /// </summary>
        /// <param name="tournamentData"></param>
        /// <param name="isValid"></param>
        public void On_UpdateCurrentTournament(STournamentData tournamentData, bool isValid)
        {
        }
        #endregion

        #region 道具
        /// <summary>
        /// 更新魂信息
        /// </summary>
        /// <param name="soul"></param>
        public void On_updateSoul(int soul)
        {
            LogManager.Log_Debug(string.Format("On_updateSoul{0} ", soul));
            // The soul total is replaced, not added to, and the menu is told right after so it
            // redraws from the new value.
            PlayerInfomation.Instance.Soul = soul;
            MenuObject.Instance.On_SoulUpdate();
        }
        /// <summary>
        /// 一键升级装备
        /// </summary>
        /// <param name="result"></param>
        /// <param name="srcbagID"></param>
        /// <param name="srcslot"></param>
        /// <param name="equipslot"></param>
        public void On_AutoLevelUpEquipResult(EServerErrorType result, byte srcbagID, uint srcslot, int equipslot)
        {
            LogManager.Log_Debug("On_AutoLevelUpEquipResult: " + result.GetString());
            PanelManagerCtrl.HideWait();
            // A coin shortage, not a gold shortage, opens the dedicated no-coin dialog here.
            // Success shares its menu call with On_LevelupEquipResult: both pass the source bag
            // ID, source slot and equipped slot index to MenuObject.On_LevelupEquipResult.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_LevelupEquipResult(srcbagID, srcslot, equipslot);
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_CoinNotEnough)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// 装备穿戴结果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="destBagID"></param>
        /// <param name="destSlot"></param>
        /// <param name="destEquipPart"></param>
        /// <param name="equipSlot"></param>
        public void On_PutOnEquipResult(EServerErrorType result, byte destBagID, uint destSlot, EEquipmentPart destEquipPart, int equipSlot)
        {
            LogManager.Log_Debug("On_PutOnEquipResult: " + result.GetString());
            PanelManagerCtrl.HideWait();
            // The menu is told about the put-on result for every outcome, so it can redraw the
            // equipment view whether or not the change went through. Only a failure adds a popup.
            MenuObject.Instance.On_PutOnEquipmentResult();
            if (result.Get() != EServerErrorType.ServerErrorTypeSuccess)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        /// <summary>
        /// 装备进化结果
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="srcbagID"></param>
        /// <param name="srcslot"></param>
        /// <param name="equipslot"></param>
        public void On_EvolveEquipResult(EServerErrorType reason, byte srcbagID, uint srcslot, int equipslot)
        {
            LogManager.Log_Debug("On_EvolveEquipResult: " + reason.GetString());
            PanelManagerCtrl.HideWait();
            // On success the same bag, slot and equipped-slot triple is passed on so the menu can
            // locate the evolved item. A coin shortage opens the no-coin dialog, and other codes
            // show a popup.
            if (reason.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_EvolveEquipResult(srcbagID, srcslot, equipslot);
            }
            else if (reason.Get() == EServerErrorType.ServerErrorType_CoinNotEnough)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }
        /// <summary>
        /// 一键换装逻辑
        /// </summary>
        /// <param name="reason"></param>
        public void On_RequestAutoEquipResult(EServerErrorType reason)
        {
            LogManager.Log_Debug("On_RequestAutoEquipResult: " + reason.GetString());
            PanelManagerCtrl.HideWait();
            // There is no special shortage branch: success only tells the menu, and every failure
            // code becomes a localized popup.
            if (reason.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_RequestAutoEquipResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }

        /// <summary>
        /// 装备升级报告
        /// </summary>
        /// <param name="result"></param>
        /// <param name="srcbagID"></param>
        /// <param name="srcslot"></param>
        /// <param name="equipslot">穿戴时的索引</param>
        public void On_LevelupEquipResult(EServerErrorType result, byte srcbagID, uint srcslot, int equipslot)
        {
            LogManager.Log_Debug("On_LevelupEquipResult: " + result.GetString());
            PanelManagerCtrl.HideWait();
            // On success the bag ID, slot and equipped-slot index go to the menu unchanged. A coin
            // shortage opens the dedicated dialog, and other codes show a popup.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_LevelupEquipResult(srcbagID, srcslot, equipslot);
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_CoinNotEnough)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        /// <summary>
        /// 卸载装备
        /// </summary>
        /// <param name="reason"></param>
        public void On_UninstallEquipResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            // The result code is only logged. The menu is told the unequip succeeded whatever the
            // server answered.
            LogManager.Log_Debug("On_UninstallEquipResult: " + reason.GetString());
            MenuObject.Instance.On_UninstallEquipOk();
        }
        #endregion


        /// <summary>
        /// 完成成就一次
        /// </summary>
        /// <param name="AchievementID"></param>
        public void On_SendCompleteAchievement(EServerErrorType reason, int AchievementID, bool rewardFlag, int rewardID)
        {
            LogManager.Log_Debug("On_SendCompleteAchievement AchievementID: " + AchievementID);
            PanelManagerCtrl.HideWait();
            // Only on success is the reward flag recorded, added for a new ID or overwritten for a
            // known one. When rewardFlag is true the menu shows the completion with rewardID.
            // Otherwise AchievementManager marks the achievement complete first, and then the menu
            // updates its completed entry.
            if (reason.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(AchievementID))
                {
                    PlayerInfomation.Instance.AchievementRewardFlag[AchievementID] = rewardFlag;
                }
                else
                {
                    PlayerInfomation.Instance.AchievementRewardFlag.Add(AchievementID, rewardFlag);
                }
                if (rewardFlag)
                {
                    MenuObject.Instance.On_CompleteAchievement(AchievementID, rewardID);
                }
                else
                {
                    AchievementManager.OnComplete(AchievementID);
                    MenuObject.Instance.On_UpdateCompleteAchievement(AchievementID, rewardID);
                }
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }
        /// <summary>
        /// 初始化已完成的成就
        /// </summary>
        /// <param name="completedAchievement"></param>
        public void On_SendmapCompletedAchievement(mapCompletedAchievement completedAchievement)
        {
            LogManager.Log_Debug("On_SendmapCompletedAchievement");
            // Each completed achievement's reward flag is merged into AchievementRewardFlag:
            // existing keys are overwritten and keys absent from the map are kept. The whole map
            // then goes to AchievementManager. No waiting indicator is hidden and no menu call is
            // made.
            foreach (KeyValuePair<int, SCompletedAchievementInfo> item in completedAchievement)
            {
                int achievementID = item.Key;
                if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(achievementID))
                {
                    PlayerInfomation.Instance.AchievementRewardFlag[achievementID] = item.Value.rewardflag;
                }
                else
                {
                    PlayerInfomation.Instance.AchievementRewardFlag.Add(item.Key, item.Value.rewardflag);
                }
            }
            AchievementManager.OnInitCompleted(completedAchievement);
        }
        /// <summary>
        /// 请求完成成就进度
        /// </summary>
        /// <param name="mapCriteriaProgress"></param>
        public void On_SendmapCriteriaProgress(mapCriteriaProgress mapCriteriaProgress)
        {
            LogManager.Log_Debug("On_SendmapCriteriaProgress");
            // Progress for each criterion is merged into AchievementProgress by criterion ID, in
            // the same add-or-overwrite way, before AchievementManager receives the full map for
            // its own setup.
            foreach (KeyValuePair<int, CriteriaProgress> item in mapCriteriaProgress)
            {
                int criteriaID = item.Key;
                if (PlayerInfomation.Instance.AchievementProgress.ContainsKey(criteriaID))
                {
                    PlayerInfomation.Instance.AchievementProgress[criteriaID] = item.Value;
                }
                else
                {
                    PlayerInfomation.Instance.AchievementProgress.Add(criteriaID, item.Value);
                }
            }
            AchievementManager.OnInitCriteriaProgress(mapCriteriaProgress);
        }
        /// <summary>
        /// 刷新成就进度
        /// </summary>
        /// <param name="criteriaProgress"></param>
        public void On_UpdateCriteriaProgress(CriteriaProgress criteriaProgress)
        {
            LogManager.Log_Debug("On_UpdateCriteriaProgress");
            // The cache is updated before the menu and AchievementManager are notified, so both
            // see the new progress if they read PlayerInfomation.
            if (PlayerInfomation.Instance.AchievementProgress.ContainsKey(criteriaProgress.ID))
            {
                PlayerInfomation.Instance.AchievementProgress[criteriaProgress.ID] = criteriaProgress;
            }
            else
            {
                PlayerInfomation.Instance.AchievementProgress.Add(criteriaProgress.ID, criteriaProgress);
            }
            MenuObject.Instance.On_CriteriaProgress(criteriaProgress);
            AchievementManager.OnProgress(criteriaProgress);
        }

        #region 邮件系统
        /// <summary>
        /// 发送一封邮件结果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="mailInfo"></param>
        public void On_SendMailResult(EServerErrorType result, SMailInfo mailInfo)
        {
            LogManager.Log_Debug("On_SendMailResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            // On_MailUpdate is called after both branches, so the mail list redraws even when
            // sending failed. The returned mail info is not stored in the cache here.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_SendMailOK();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            MenuObject.Instance.On_MailUpdate();
        }

        /// <summary>
        /// 接收新邮件
        /// </summary>
        /// <param name="vectorMailInfo"></param>
        public void On_RecvNewMail(vectorMailInfos vectorMailInfo)
        {
            LogManager.Log_Debug("On_RecvNewMail: " + vectorMailInfo.Count);
            // Each new mail is added under its ID and announced to the menu one at a time. A
            // single On_MailUpdate follows the whole batch, even when the vector is empty.
            foreach (SMailInfo item in vectorMailInfo)
            {
                PlayerInfomation.Instance.Mails.Add(item.id, item);
                MenuObject.Instance.On_RecvNewMail(item.id);
            }
            MenuObject.Instance.On_MailUpdate();
        }

        /// <summary>
        /// 获取玩家邮件结果
        /// </summary>
        public void On_GetPlayerMailResult(vectorMailInfos vectorMailInfo)
        {
            LogManager.Log_Debug("On_GetPlayerMailResult" + vectorMailInfo.Count);
            foreach (SMailInfo item in vectorMailInfo)
            {
                // An existing entry with the same ID is removed before the add, so the server copy
                // replaces the cached one. Mails that are not in the reply stay in the cache.
                if (PlayerInfomation.Instance.Mails.ContainsKey(item.id))
                {
                    PlayerInfomation.Instance.Mails.Remove(item.id);
                }
                PlayerInfomation.Instance.Mails.Add(item.id, item);
            }
            MenuObject.Instance.On_MailUpdate();
        }

        /// <summary>
        /// 删除邮件结果
        /// </summary>
        /// <param name="result"></param>
        public void On_DeleteMailResult(EServerErrorType result, vectorUint64 mailIDVec)
        {
            LogManager.Log_Debug("On_DeleteMailResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // The returned IDs are unsigned 64-bit values. Each is cast to long, the type the
                // menu's delete callback takes, then removed from Mails and reported to the menu,
                // one by one.
                foreach (ulong item in mailIDVec)
                {
                    PlayerInfomation.Instance.Mails.Remove((long)item);
                    MenuObject.Instance.On_DeleteMailOK((long)item);
                }
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            MenuObject.Instance.On_MailUpdate();
        }

        /// <summary>
        /// 一键删除邮件结果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="mailType"></param>
        public void On_DeleteAllMailResult(EServerErrorType result, int mailType, vectorUint64 mailIDVec)
        {
            LogManager.Log_Debug("On_DeleteAllMailResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // Removal is driven only by the returned ID list, the same way as in
                // On_DeleteMailResult. The list redraws through On_MailUpdate after either branch.
                foreach (ulong item in mailIDVec)
                {
                    PlayerInfomation.Instance.Mails.Remove((long)item);
                    MenuObject.Instance.On_DeleteMailOK((long)item);
                }
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            MenuObject.Instance.On_MailUpdate();
        }

        public void On_GetMailAllItemsResult(long mailID, EServerErrorType result)
        {
        }

        /// <summary>
        /// 一键获取邮件附件结果(删除已领取邮件)
        /// </summary>
        /// <param name="mailID"></param>
        /// <param name="result"></param>
        public void On_GetMailAllResult(long mailID, EServerErrorType result)
        {
            LogManager.Log_Debug("On_GetMailAllResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // On success the cached mail's attachment vector is emptied, so the mail shows no
                // items left. The mail itself stays in Mails, and the menu is told which mail's
                // items were taken.
                SMailInfo mailInfo = PlayerInfomation.Instance.Mails[mailID];
                mailInfo.itemVec.Clear();
                MenuObject.Instance.On_GetMailItem(mailID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            MenuObject.Instance.On_MailUpdate();
        }
        #endregion
        /// <summary>
        /// 更新剩余次数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="KeyValueR"></param>
        public void On_UpdateLeftTimes(EKeyType type, keyValueInfo KeyValueR)
        {
            LogManager.Log_Debug("On_UpdateLeftTimestype:" + type + "KeyValueR" + KeyValueR.getnum);
            // If the key type is already cached, getnum and lastGetTime are copied into the
            // existing object, so the same instance stays in the map with new values. Otherwise
            // the received object is stored as is.
            if (PlayerInfomation.Instance.KeyValueRMap.ContainsKey(type.Get()))
            {
                keyValueInfo keyValueR = PlayerInfomation.Instance.KeyValueRMap[type.Get()];
                keyValueR.getnum = KeyValueR.getnum;
                keyValueR.lastGetTime = KeyValueR.lastGetTime;
            }
            else
            {
                PlayerInfomation.Instance.KeyValueRMap.Add(type.Get(), KeyValueR);
            }
            MenuObject.Instance.UpdateLeftTimeMap();
        }

        /// <summary>
        /// 服务器主动发送剩余次数Map
        /// </summary>
        /// <param name="KeyValueRMap"></param>
        public void On_SendLeftTimeMap(keyValueInfoMap KeyValueRMap)
        {
            // The indexer inserts a new key or replaces an existing one for each incoming entry.
            // Keys missing from the server map keep their previous entries.
            foreach (KeyValuePair<int, keyValueInfo> item in KeyValueRMap)
            {
                PlayerInfomation.Instance.KeyValueRMap[item.Key] = item.Value;
            }

            MenuObject.Instance.UpdateLeftTimeMap();
        }

        public void On_GetSendHopeEveryDayAck(int timeSection, EServerErrorType returnCode)
        {

        }

        public void On_UpdateMonthCardLeftDay(int day, int monthcardTimeout, E_MonthCardType goldCardType, int functionday, E_MonthCardType functionCardType, int functionmonthcardTimeout)
        {
            LogManager.Log_Debug("day:" + day+"functionday"+functionday);
            // Both month-card kinds are stored as the server sends them: gold card days, type and
            // timeout, then function card days and timeout. The menu is told once after all fields
            // are written.
            PlayerInfomation.Instance.GoldMonthCardLeftDay = day;
            PlayerInfomation.Instance.GoldMonthCardType = goldCardType;
            PlayerInfomation.Instance.GoldMonthCardTimeOut = monthcardTimeout;
            PlayerInfomation.Instance.FunctionMonthCardLeftDay = functionday;
            PlayerInfomation.Instance.FunctionMonthCardTimeOut = functionmonthcardTimeout;            
            MenuObject.Instance.On_UpdateMonthCardLeftDay();
        }

        /// <summary>
        /// 获取失落海岛奖励结果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="rewardVec"></param>
        public void On_GetIslandRewardResult(EServerErrorType result, vectorRewardItems rewardVec)
        {
            LogManager.Log_Error("On_GetIslandRewardResult" + EServerErrorTypeLoc.GetLocalizedString(result) + "Rewards:" + rewardVec.Count);
            PanelManagerCtrl.HideWait();
            // On success the menu shows the rewards and islandReward is reset to 0. islandReward
            // is the same field On_UpdateLostIslandLevel fills from the server.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_GetIslandRewardResult(rewardVec);
                PlayerInfomation.Instance.islandReward = 0;
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// 重置失落海岛结果
        /// </summary>
        /// <param name="result"></param>
        public void On_ResetLostIslandResult(EServerErrorType result)
        {
            LogManager.Log_Error("On_ResetLostIslandResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // Attribute key 14 is removed from every cached card's Attribute map. The key is
                // checked first, so cards without it are skipped.
                foreach (KeyValuePair<int, CardInfo> item in PlayerInfomation.Instance.CardData)
                {
                    CardInfo card = item.Value;
                    if (card.Attribute.ContainsKey(14))
                    {
                        card.Attribute.Remove(14);
                    }
                }
                // LostIslandID is set to the fixed value 70001. On_UpdateLostIslandLevel
                // overwrites the same field with curLevel when the server next reports the level.
                PlayerInfomation.Instance.LostIslandID = 70001;
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_ResetLostIslandResultOK();
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        public void On_SetIslandAttackCardOK(vectorPvPAttackCard vPvp)
        {
            // Only logs. No waiting indicator is hidden and nothing is cached for the attack
            // cards.
            LogManager.Log_Error("On_SetIslandAttackCardOK");
        }
        /// <summary>
        /// 创建面板回应
        /// </summary>
        /// <param name="cardVec"></param>
        public void On_CreateIslandGameResult(vectorItemInfos cardVec, EServerErrorType reason)
        {
            LogManager.Log_Error(string.Format("On_CreateIslandGameResult:{0}", cardVec.Count));
            PanelManagerCtrl.HideWait();
            // On success the card list is handed straight to the menu to build the island game
            // view; on failure only the localized reason is shown.
            if (reason.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_CreateIslandGameOk(cardVec);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }

        public void On_QuitIslandGameResult(EServerErrorType result)
        {
            // Only logs, whatever the result code.
            LogManager.Log_Error("On_QuitIslandGameResult");
        }
        /// <summary>
        /// 更新海岛倒计时
        /// </summary>
        /// <param name="curLevel"></param>
        /// <param name="islandReward"></param>
        public void On_UpdateLostIslandLevel(int curLevel, int islandReward, SIslandMemberInfo _SIslandMemberInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdateLostIslandLevel,curLevel:{0},islandReward:{1}", curLevel, islandReward));
            // Level, pending reward and member info are stored without any menu call. Other
            // handlers here overwrite islandReward and LostIslandID after a reward claim or a
            // reset.
            PlayerInfomation.Instance.LostIslandID = curLevel;
            PlayerInfomation.Instance.islandReward = islandReward;
            PlayerInfomation.Instance.sSIslandMemberInfo = _SIslandMemberInfo;
        }

        public void On_StartIslandGameResult(EServerErrorType result)
        {
            LogManager.Log_Error(string.Format("On_StartIslandGameResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // The battle type and MapID are both written before the scene load request, so the
                // values are already in place when loading begins.
                PlayerInfomation.Instance.GameType = (int)EBattleType.BattleType_SecretArea;
                PlayerInfomation.Instance.MapID = -2;
                UIManager.LoadScene("Menu_Battle");
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }

        }

        public void On_SetIslandAttackCardFailed(EServerErrorType result)
        {
            LogManager.Log_Error("On_SetIslandAttackCardFailed");

            // The waiting indicator is closed and the localized reason shown; the OK counterpart
            // of this call only logs.
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }

        /// <summary>
        /// 扫荡关卡结果
        /// </summary>
        /// <param name="mapID"></param>
        /// <param name="result"></param>
        /// <param name="reward"></param>
        public void On_SweepMapResult(int mapID, EServerErrorType result, vectorRewardItems reward, vectorRewardItems specialReward)
        {
            LogManager.Log_Debug(string.Format("On_SweepMapResult {0}:{1}:{2}", mapID, result.Get(), reward.Count));
            PanelManagerCtrl.HideWait();
            // On success the menu gets the normal and special rewards. A shortage of sweep count
            // or level, or reaching the repeat-map limit, opens a dedicated popup and sets
            // IsNotNormalShowSuccess; On_BuyHopeResult later reads that flag to skip one success
            // popup. A missing item opens the no-ticket dialog.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_SweepMap(mapID, reward, specialReward);
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_SweepMapsCountNotEnough
                 || result.Get() == EServerErrorType.ServerErrorType_SweepMapsLevelNotEnough)
            {
                MenuObject.Instance.On_PVEPurgeStartShowPopUp();
                PlayerInfomation.Instance.IsNotNormalShowSuccess = true;
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_SweepMapsRepeatMapCount)
            {
                MenuObject.Instance.On_PVEMaxCountShowPopUp();
                PlayerInfomation.Instance.IsNotNormalShowSuccess = true;
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_NotEnoughItem)
            {
                MenuObject.Instance.On_NoPurgeTicket();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        /// <summary>
        /// 中级扫荡结果
        /// </summary>
        /// <param name="mapID"></param>
        /// <param name="result"></param>
        /// <param name="rewardList"></param>
        /// <param name="specialReward"></param>
        public void On_SupperSweepMapResult(int mapID, EServerErrorType result, vectorSweepReward rewardList, vectorSweepReward specialReward)
        {
            LogManager.Log_Debug(string.Format("On_SupperSweepMapResult {0}:{1}:{2}", mapID, EServerErrorTypeLoc.GetLocalizedString(result), rewardList.Count));
            PanelManagerCtrl.HideWait();
            // The branching matches On_SweepMapResult, but rewards arrive as vectorSweepReward
            // lists. Here the flag is set before the popup opens, while On_SweepMapResult sets it
            // after.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_SupperSweepMap(mapID, rewardList, specialReward);
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_SweepMapsCountNotEnough
                   || result.Get() == EServerErrorType.ServerErrorType_SweepMapsLevelNotEnough)
            {
                PlayerInfomation.Instance.IsNotNormalShowSuccess = true;
                MenuObject.Instance.On_PVEPurgeStartShowPopUp();
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_SweepMapsRepeatMapCount)
            {
                PlayerInfomation.Instance.IsNotNormalShowSuccess = true;
                MenuObject.Instance.On_PVEMaxCountShowPopUp();
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_NotEnoughItem)
            {
                MenuObject.Instance.On_NoPurgeTicket();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        /// <summary>
        /// 购买扫荡券结果
        /// </summary>
        /// <param name="result"></param>
        public void On_BuySweepTicketResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuySweepTicketResult {0}", result.Get()));
            PanelManagerCtrl.HideWait();
            // On success the localized text is shown before the menu updates its ticket state. A
            // gold shortage opens the no-gold dialog, and other codes show a popup.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_BuyPurgeTicketResult();
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// VIP信息
        /// </summary>
        /// <param name="vipInfo"></param>
        public void On_UpdateVIPInfo(SVipInfo vipInfo)
        {
            // VipMaxLevel is the VIP table size minus one. For example, with 11 VIPLevelData
            // entries the cap is 10. It is recomputed on every VIP update rather than cached once.
            PlayerInfomation.Instance.VIPLevel = vipInfo.vipLevel;
            PlayerInfomation.Instance.VIPGold = vipInfo.vipGold;
            PlayerInfomation.Instance.VipMaxLevel = DataManager.Instance.VIPLevelData.Count - 1;//VIP等级上限
            MenuObject.Instance.On_UpdateVIPinfo();

        }

        public void On_BuyVIPResult(int month, EServerErrorType result)
        {

        }

        public void On_BuyFreeVIPResult(EServerErrorType result)
        {

        }
        public void On_IsVIPNotify(bool isVIP)
        {
        }
        /// <summary>
        /// 更新水晶信息
        /// </summary>
        /// <param name="crystal"></param>
        public void On_updateCrystal(int crystal)
        {
        }

        /// <summary>
        /// 更新当前Boss剩余次数
        /// </summary>
        /// <param name="bossLeftNum"></param>
        public void On_UpdateBossLeftNum(int bossLeftNum)
        {
            LogManager.Log_Debug(string.Format("On_UpdateBossLeftNum {0}", bossLeftNum));
            // The pushed count replaces the cached one, and the menu redraws from it.
            PlayerInfomation.Instance.BossLeftNum = bossLeftNum;
            MenuObject.Instance.On_UpdateBossLeftNum();
        }

        /// <summary>
        /// 购买Boss次数结果
        /// </summary>
        /// <param name="bossLeftNum"></param>
        /// <param name="result"></param>
        public void On_BuyBossNumResult(int bossLeftNum, EServerErrorType result)
        {
            LogManager.Log_Error(string.Format("On_BuyBossNumResult "));
            PanelManagerCtrl.HideWait();
            // The count is stored before the result check, as in On_BuyPvpNumResult. The menu
            // refresh happens only on success, while a popup is shown in both branches.
            PlayerInfomation.Instance.BossLeftNum = bossLeftNum;
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_UpdateBossLeftNum();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// 购买海贼币结果
        /// </summary>
        /// <param name="result"></param>
        public void On_BuyCoinResult(EServerErrorType result, SBuyCoinData buyData)
        {
            LogManager.Log_Debug("On_BuyCoinResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            // Success passes the purchase data to the menu. ServerErrorType_BuyCoinsMax opens
            // On_TouchStoneShowPopUp, a gold shortage opens the no-gold dialog, and other codes
            // show a popup.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_BuyCoinResult(buyData);
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_BuyCoinsMax)
            {
                MenuObject.Instance.On_TouchStoneShowPopUp();
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        /// <summary>
        /// 中级购物消息返回
        /// </summary>
        /// <param name="result"></param>
        /// <param name="buyDataVec"></param>
        public void On_BuyCoinSupperResult(EServerErrorType result, vectorBuyCoinData buyDataVec)
        {
            LogManager.Log_Debug("On_BuyCoinResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // Each purchase record goes, in vector order, to the same On_BuyCoinResult menu
                // method used for single purchases. This handler has no separate gold-shortage
                // branch, so that code shows the generic popup.
                for (int i = 0; i < buyDataVec.Count; i++)
                {
                    MenuObject.Instance.On_BuyCoinResult((SBuyCoinData)buyDataVec[i]);
                }

            }
            else if (result.Get() == EServerErrorType.ServerErrorType_BuyCoinsMax)
            {
                MenuObject.Instance.On_TouchStoneShowPopUp();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// 购买体力结果
        /// </summary>
        /// <param name="result"></param>
        public void On_BuyHopeResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuyHopeResult " + result.GetString()));
            PanelManagerCtrl.HideWait();
            // The energy display is refreshed first. The success popup appears only while
            // IsNotNormalShowSuccess is false. If a sweep handler set the flag, the popup is
            // skipped and the flag cleared, so each set suppresses exactly one success popup.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_EnergyUpdate();
                if (!PlayerInfomation.Instance.IsNotNormalShowSuccess)
                {
                    PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                }
                else
                {
                    PlayerInfomation.Instance.IsNotNormalShowSuccess = false;
                }
            }
            else if (result.Get() == EServerErrorType.ServerErrorType_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            // This runs after every branch and passes only whether the purchase succeeded.
            MenuObject.Instance.On_RepeatAction(result.Get() == EServerErrorType.ServerErrorTypeSuccess);
        }

        public void On_UpdateFreeDrawCount(int count)
        {
            LogManager.Log_Debug("On_UpdateFreeDrawCount" + count);
            // The free draw count is replaced with the pushed value and the shop menu is told to
            // redraw.
            PlayerInfomation.Instance.ShopFreeDrawCount = count;
            MenuObject.Instance.On_UpdateFreeDrawCount();
        }

        /// <summary>
        /// 充值成功
        /// </summary>
        public void On_RechargeGold(int gold)
        {
            // The amount is posted to ChargeManager as a "charge" message before the UI is
            // touched. This callback carries no result code and always shows the generic success
            // text.
            ChargeManager.Instance.PostMessage("charge", gold);
            LogManager.Log_Debug("On_RechargeGold:" + gold);
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
            MenuObject.Instance.On_ChargeOK();
        }

        public void On_RechargeMonthCardOK(int gold, E_MonthCardType monthCardType)
        {
            ChargeManager.Instance.PostMessage("charge", gold);
            LogManager.Log_Debug("On_RechargeMonthCardOK:" + gold);
            
            PanelManagerCtrl.HideWait();
            // The card type is compared as an int against the three function-card kinds. These use
            // the function-card message template; any other type uses the gold month-card
            // template. Both are formatted with the gold amount.
            if (monthCardType.Get() == ((int)E_MonthCardType.E_MonthCardType_Function_Monthly) 
                || monthCardType.Get() == ((int)E_MonthCardType.E_MonthCardType_Function_LifeTime)
                || monthCardType.Get() == ((int)E_MonthCardType.E_MonthCardType_Function_Daily))
            {
                string rechargeMonthCardTitle = string.Format(StringLoc.Loc("eRechargeFunctionMonthCardSuccess"), gold);
                PanelManagerCtrl.ShowPopup(rechargeMonthCardTitle, null);
            }
            else
            {
                string rechargeMonthCardTitle = string.Format(StringLoc.Loc("eRechargeMonthCardSuccess"),gold);
                PanelManagerCtrl.ShowPopup(rechargeMonthCardTitle, null);
            }
            MenuObject.Instance.On_ChargeOK();
        }
    

        /// <summary>
        ///  请求首充列表
        /// </summary>
        /// <param name="result"></param>
        /// <param name="isCharged"></param>
        /// <param name="vectorItem"></param>
        /// <param name="isGotten"></param>
        public void On_RequestFirstChargeRewardBagResult(EServerErrorType result, bool isCharged, vectorRewardItems vectorItem, bool isGotten)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug(string.Format("On_RequestFirstChargeRewardBagResult isCharged:{0} vectorItem:{1} isGotten:{2}", isCharged, vectorItem.Count, isGotten));
            // isFirstCharged and isGotten are stored only on success, and the reward item list
            // goes straight to the menu without being cached.
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                PlayerInfomation.Instance.isFirstCharged = isCharged;
                PlayerInfomation.Instance.isGotten = isGotten;
                MenuObject.Instance.RequestFirstChargeRewardBag(vectorItem);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }


        /// <summary>
        /// 领取首充奖励，长连接返回
        /// </summary>
        public void On_GetFirstChargeRewardBagResult(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_GetFirstChargeRewardBagResult:" + EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                // isGotten is set to true locally on success. It is the same flag
                // On_RequestFirstChargeRewardBagResult stores from the server, so no new request
                // is needed.
                PlayerInfomation.Instance.isGotten = true;
                MenuObject.Instance.On_GetFirstChargeRewardBagResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        public void On_UpdateFirstCharge(mapIntInt firstRechardData)
        {
            LogManager.Log_Debug("On_UpdateFirstCharge");

            // The local dictionary is cleared first, so it becomes an exact copy of the server
            // map. This differs from the merge used for the other maps in this class, and an empty
            // server map leaves it empty.
            PlayerInfomation.Instance.firstRechardData.Clear();
            foreach (KeyValuePair<int, int> item in firstRechardData)
            {
                int k = item.Key;
                int v = item.Value;
                PlayerInfomation.Instance.firstRechardData.Add(k, v);
            }
        }

        /// <summary>
        /// 进化卡牌结果
        /// </summary>
        /// <param name="reason"></param>
        public void On_UseDevilFruitResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_UseDevilFruitResult {0}", reason.GetString()));
            PanelManagerCtrl.HideWait();
            // On success the menu's card enhance handler runs; on failure only the localized
            // reason is shown.
            if (reason.Get() == EServerErrorType.ServerErrorTypeSuccess)
            {
                MenuObject.Instance.On_CardEnhanceOK();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }
        public void On_PostGuildId(UInt64 GuildId)
        {
            LogManager.Log_Error("On_PostGuildId " + GuildId);
            // A nonzero guild ID sends a guild data request through the communication module. Zero
            // clears the cached Clan and calls On_ClanApplicant.
            if (GuildId>0)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDataRequest());
            }
            else
            {
                PlayerInfomation.Instance.Clan = null;
                MenuObject.Instance.On_ClanApplicant();
            }

            // IsPostGuildId makes On_PostGuild run only on the first call. Later calls still
            // update the guild state but skip it.
            if (!PlayerInfomation.Instance.IsPostGuildId)
            {
                PlayerInfomation.Instance.IsPostGuildId = true;
                MenuObject.Instance.On_PostGuild();
            }
        }
        public void On_GuildRefreshResults(int Type, vectorGuildInfos GuildInfos, int ServerGuildCount)
        {
            LogManager.Log_Debug("On_GuildRefreshResults " + GuildInfos.Count +"Type"+Type + "ServerGuildCount" + ServerGuildCount);

            // The vector is copied into a List<GuildInfo> in server order, and ServerGuildCount is
            // passed alongside it. Type appears only in the log, and no waiting indicator is
            // hidden here.
            List<GuildInfo> infoList = new List<GuildInfo>();
            foreach(GuildInfo item in GuildInfos)
            {
                infoList.Add(item);
            }
            MenuObject.Instance.On_RefreshClanList(infoList, ServerGuildCount);
        }        

    }
}
