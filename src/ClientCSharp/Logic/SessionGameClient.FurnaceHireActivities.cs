/*
 * Handles the game server's replies and pushes for the guild furnace (equipment split, compose and
 * level-up), guild expeditions, hire cards and energy gifts, seven-day and activity rewards, the
 * event and guild shops, and starting an online war. Most reply handlers follow one pattern: close
 * the wait indicator with PanelManagerCtrl.HideWait, show the localized result text with
 * ShowPopup, and on success tell MenuObject.Instance so the open panel can refresh. State kept
 * between calls lives on PlayerInfomation.Instance, mainly the expedition map, the guild hire-card
 * map and the card-use map. The push handlers that edit those maps call ContainsKey on them, so
 * the matching list replies must have stored the maps first, or a null map would throw.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ClientCSharp.Logic
{
    #region class SessionGameClient
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        public delegate void reconnectSucessDelegate();

        /// <summary>
        /// Success and failure show the same localized popup; only success also tells the menu.
        /// This handler does not call HideWait.
        /// </summary>
        public void On_getShopBoxItemResult(EServerErrorType result) {
            LogManager.Log_Debug(string.Format("On_getShopBoxItemResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            if (result.Get() == (int)EServerErrorType.Succeeded) {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_getShopBoxItem();
            }
            else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The wait indicator is hidden and the popup shown before the result is checked, so the
        /// player sees the message in every case. The debug log reads dstMaterialMap.Count, so the
        /// map must be non-null even on failure. The bag, slot, equipment ID and material map reach
        /// the menu only on success.
        /// </summary>
        public void On_EquipSplitResult(int bagID, int slot, int equipID, mapIntInt dstMaterialMap, EServerErrorType result) {
            LogManager.Log_Debug(string.Format("On_EquipSplitResult:{0} {1} {2}", bagID, slot, dstMaterialMap.Count));

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));

            if (result.Get() != (int)EServerErrorType.Succeeded) {
                return;
            }
            MenuObject.Instance.On_EquipSplitResult(bagID, slot, equipID, dstMaterialMap);
        }

        /// <summary>
        /// VIP_LevelNotReached gets its own string key instead of the generic error text; every
        /// other failure uses the generic localized text.
        /// </summary>
        public void On_EquipComposeResult(int desEquipID, Int64 EquipUUID, EServerErrorType result) {
            LogManager.Log_Debug(string.Format("On_EquipComposeResult:{0} {1}", desEquipID, EquipUUID));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded) {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_EquipComposeResult(desEquipID, EquipUUID);
            }
            else if (result.Get() == (int)EServerErrorType.VIP_LevelNotReached) {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("fErrorVIPlevel_notEnough"), null);
            }
            else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The furnace level is not changed here; the new level arrives through
        /// On_furnanceLevelUpSuccNotify.
        /// </summary>
        public void On_furnanceLevelUpResult(EServerErrorType result) {
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded) {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));

                MenuObject.Instance.On_furnanceLevelUpResult();
            }
            else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// On success the minutes add up in subMinuteByGold, so two reductions of 30 and 15 raise
        /// it by 45. MyGuildFurnaceInfo is read without a null check here, so
        /// On_getFurnanceRelateInfoResult must have stored it. GoldNotEnough shows no popup and
        /// leaves the reaction to On_NoEnoughGold.
        /// </summary>
        public void On_subtractFurnanceLevelupTimeResult(int subMinute, EServerErrorType result) {
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded) {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.subMinuteByGold += subMinute;
                MenuObject.Instance.On_subtractFurnanceLevelupTimeResult();
            }
            else if (result.Get() == (int)EServerErrorType.GoldNotEnough) {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Unlike the furnace reduction, nothing is stored locally; the UUID and minutes go
        /// straight to the menu. GoldNotEnough uses the same no-popup path as the furnace case.
        /// </summary>
        public void On_subtractEquipComposeTimeResult(Int64 UUID, int subMinute, EServerErrorType result) {
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded) {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_subtractEquipComposeTimeResult(UUID, subMinute);
            }
            else if (result.Get() == (int)EServerErrorType.GoldNotEnough) {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The level is written only if furnace info is already loaded, but the menu is told either
        /// way, so this push is safe to receive before On_getFurnanceRelateInfoResult.
        /// </summary>
        public void On_furnanceLevelUpSuccNotify(int newLevel) {
            LogManager.Log_Debug(string.Format("On_furnanceLevelUpSuccNotify:{0}", newLevel));

             if (PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo != null) {
                PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.level = newLevel;
            }
            MenuObject.Instance.On_FurnanceLevelUpSuccNotify();
        }

        /// <summary>
        /// The three tables are only counted in the log and not stored here; the handler's other
        /// effect is closing the wait indicator.
        /// </summary>
        public void On_requestFurnanceStaticDataResult(MapFurnanceLevel furnanceLevelData, MapFurnanceCompose furnanceComposeData, MapFurnanceDeCompose furnanceDeComposeData) {
            LogManager.Log_Debug(string.Format("On_requestFurnanceStaticDataResult:{0}:{1}:{2}", furnanceLevelData.Count, furnanceComposeData.Count, furnanceDeComposeData.Count));

            PanelManagerCtrl.HideWait();
        }

        /// <summary>
        /// A push with no wait indicator to close; the UUID is forwarded as is.
        /// </summary>
        public void On_furnanceEquipSuccNotify(Int64 uuid) {
            MenuObject.Instance.On_furnanceEquipSuccNotify(uuid);
        }

        /// <summary>
        /// The UUID and equipment ID reach the menu only on success; both branches show the
        /// localized result.
        /// </summary>
        public void On_getFurnanceEquipResult(Int64 uuid, int equipID, EServerErrorType result) {
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded) {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_GetFurnanceEquipResult(uuid,equipID);
            }
            else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The list is logged at error level and passed straight to the menu without being stored.
        /// </summary>
        public void On_requestMyFurnanceEquipListResult(MapSFurnanceEquipInfo furanceEquipList) {
            LogManager.Log_Error(string.Format("On_requestMyFurnanceEquipListResult: {0}", furanceEquipList.Count));

            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_requestMyFurnanceEquipListResult(furanceEquipList);
        }

        /// <summary>
        /// The energy is stored before the menu is told, so the refresh reads the new value.
        /// </summary>
        public void On_UpdateExpedtionEnergy(int energy)
        {
            PlayerInfomation.Instance.GuildExpeditionEnergy = energy;
            MenuObject.Instance.On_UpdateExpedtionEnergy();
        }

        /// <summary>
        /// The result code is not inspected: the received info replaces MyGuildFurnaceInfo whatever
        /// it is. This object is the one later edited by On_subtractFurnanceLevelupTimeResult and
        /// On_furnanceLevelUpSuccNotify.
        /// </summary>
        public void On_getFurnanceRelateInfoResult(EServerErrorType result, GuildFurnaceInfo guildFurnanceInfo) {
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo = guildFurnanceInfo;
            MenuObject.Instance.On_getFurnanceRelateInfoResult();
        }

        public void On_requestMemberFurnanceEquipListResult(MapSFurnanceEquipInfo furanceEquipList) {
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_requestMemberFurnanceEquipListResult(furanceEquipList);
        }

        /// <summary>
        /// Stores the received map, then prunes it so it keeps only tasks that belong to this
        /// player's guild and whose reward has not been taken. The loop walks a list built from the
        /// values, so entries can be removed from the map while the loop runs.
        /// </summary>
        public void On_GetGuildExpeditionResult(MapGuildExpeditionTask guildExpeditionMap)
        {
            LogManager.Log_Debug(string.Format("On_GetGuildExpeditionResult: {0}", guildExpeditionMap.Count));

            PlayerInfomation.Instance.guildExpeditionMap = guildExpeditionMap;
            List<SGuildExpeditionTask> taskList = new List<SGuildExpeditionTask>(guildExpeditionMap.Values);
            for (int i = taskList.Count - 1; i >= 0; i--)
            {
                // A task whose reward is already taken is dropped; continue skips the ownership
                // check because the entry is already gone.
                if (Panel_GuildExpedition.IsGetRewardTask(taskList[i])) {
                    if (PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(taskList[i].taskUUID))
                    {
                        PlayerInfomation.Instance.guildExpeditionMap.Remove(taskList[i].taskUUID);
                    }
                    continue;
                }
                // Tasks that fail the ownership check are dropped too, so after the loop each
                // entry passes both checks.
                if (!Panel_GuildExpedition.IsMyGuildExpedition(taskList[i]))
                {
                    if (PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(taskList[i].taskUUID))
                    {
                        PlayerInfomation.Instance.guildExpeditionMap.Remove(taskList[i].taskUUID);
                    }
                }
            }
            // Liveness is refreshed first, then the expedition panel, both after pruning so they
            // see only the kept tasks.
            MenuObject.Instance.On_UpdateLiveness();
            MenuObject.Instance.On_GetGuildExpedition();
        }

        /// <summary>
        /// Success shows no popup; the menu handles the new expedition. Failures show the localized
        /// error.
        /// </summary>
        public void On_CreateGuildExpeditionResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_CreateGuildExpeditionResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_CreateGuildExpedition();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The menu is told before the success popup opens. GuildExpeditionLogNumLimit goes to its
        /// own menu handler instead of a popup.
        /// </summary>
        public void On_JoinGuildExpeditionResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_JoinGuildExpeditionResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_JoinGuildExpedition();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else if (result.Get() == (int)EServerErrorType.GuildExpeditionLogNumLimit)
            {
                MenuObject.Instance.On_JoinGuildExpeditionLimit();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The popup opens for every result; success first tells the menu so it updates behind the
        /// message.
        /// </summary>
        public void On_DoubleGuildExpeditionRewardResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_DoubleGuildExpeditionRewardResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_DoubleGuildExpeditionReward();
            }
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        /// <summary>
        /// Same shape as the double-reward reply: the menu is told only on success, and the popup
        /// opens in every case.
        /// </summary>
        public void On_GetGuildExpeditionRewardResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_GetGuildExpeditionRewardResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_GetGuildExpeditionReward();
            }
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        /// <summary>
        /// Applies one pushed change to the expedition map. Add and update both remove any entry
        /// under the same taskUUID first, so the following Add replaces instead of hitting a
        /// duplicate key.
        /// </summary>
        public void On_UpdateGuildExpedition(EOpreateType opType, SGuildExpeditionTask guildExpedition)
        {
            LogManager.Log_Debug(string.Format("On_UpdateGuildExpedition:{0}", guildExpedition.timeout));

            // An added task is stored only if it belongs to this player's guild; the panel is not
            // told directly and sees it only through the liveness refresh at the end.
            if (opType.Get() == (int)EOpreateType.OP_ADD)
            {
                if (PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(guildExpedition.taskUUID))
                {
                    PlayerInfomation.Instance.guildExpeditionMap.Remove(guildExpedition.taskUUID);
                }
                if(Panel_GuildExpedition.IsMyGuildExpedition(guildExpedition))
                {
                    PlayerInfomation.Instance.guildExpeditionMap.Add(guildExpedition.taskUUID, guildExpedition);
                }
            }
            else if (opType.Get() == (int)EOpreateType.OP_UPDATE)
            {
                if (PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(guildExpedition.taskUUID))
                {
                    PlayerInfomation.Instance.guildExpeditionMap.Remove(guildExpedition.taskUUID);
                }
                if (Panel_GuildExpedition.IsMyGuildExpedition(guildExpedition))
                {
                    PlayerInfomation.Instance.guildExpeditionMap.Add(guildExpedition.taskUUID, guildExpedition);
                    MenuObject.Instance.On_UpdateGuildExpedition(guildExpedition);
                }
                else 
                {
                    MenuObject.Instance.On_UpdateGuildExpedition(guildExpedition);
                }
                
            }
            else if (opType.Get() == (int)EOpreateType.OP_REMOVE)
            {
                if (PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(guildExpedition.taskUUID))
                {
                    PlayerInfomation.Instance.guildExpeditionMap.Remove(guildExpedition.taskUUID);
                    MenuObject.Instance.On_RemoveUpdateGuildExpedition(guildExpedition);
                    return;
                }
            }

            // After an add or update, a task whose reward is taken is removed and the panel told,
            // the same rule On_GetGuildExpeditionResult applies to the full list.
            if (Panel_GuildExpedition.IsGetRewardTask(guildExpedition))
            {
                if (PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(guildExpedition.taskUUID))
                {
                    PlayerInfomation.Instance.guildExpeditionMap.Remove(guildExpedition.taskUUID);
                    MenuObject.Instance.On_RemoveUpdateGuildExpedition(guildExpedition);
                }
            }
            MenuObject.Instance.On_UpdateLiveness();
        }

        /// <summary>
        /// The whole per-player expedition record is replaced, not merged.
        /// </summary>
        public void On_UpdatePlayerGuildExpedition(SPlayerGuildExpeditionInfo playerGuildExpedition)
        {
            LogManager.Log_Debug(string.Format("On_UpdatePlayerGuildExpedition"));

            PlayerInfomation.Instance.sPlayerGuildExpeditionInfo = playerGuildExpedition;
            MenuObject.Instance.On_UpdatePlayerGuildExpedition();
        }

        /// <summary>
        /// Like the other expedition replies, success tells the menu first and the popup opens for
        /// every result.
        /// </summary>
        public void On_BuyGuildExpeditionNumResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuyGuildExpeditionNumResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_BuyGuildExpeditionNum();
            }
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        /// <summary>
        /// Same pattern as the purchase reply: the menu is told only on success, and the popup
        /// opens for every result.
        /// </summary>
        public void On_QuickGuildExpeditionResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_QuickGuildExpeditionResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_QuickGuildExpedition();
            }
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        /// <summary>
        /// The guild hire-card map is keyed by player ID, each value a slot-keyed card map;
        /// On_udpateGuildHireCardInfo edits it later, so this list must arrive first.
        /// </summary>
        public void On_GetHireCardListResult(MapPlayerHireCardInfo playerHireCardMap)
        {
            LogManager.Log_Debug("On_GetGuildHireCardListResult," + playerHireCardMap.Count);
            PlayerInfomation.Instance.GuildHireCardMap = playerHireCardMap;
            MenuObject.Instance.On_GetGuildHireCardListResult();
        }

        /// <summary>
        /// This player's own cards replace MyHireCardMap whole before the menu refreshes.
        /// </summary>
        public void On_GetPlayerHireCardResult(MapHireCardInfo playerHireCards)
        {
            LogManager.Log_Debug("On_GetMyHireCardResult," + playerHireCards.Count);
            PlayerInfomation.Instance.MyHireCardMap = playerHireCards;
            MenuObject.Instance.On_GetMyHireCardResult();
        }

        /// <summary>
        /// The use-card map keyed by player ID is stored whole; On_udpatePlayerUseInfo,
        /// On_GiveEnergyNotify and On_GetEnergyResult edit it later.
        /// </summary>
        public void On_GetPlayerUseCardResult(MapGuildMemberUseInfo playerUseMap)
        {
            LogManager.Log_Debug("On_GetPlayerUseCardResult," + playerUseMap.Count);
            PlayerInfomation.Instance.GuildUseCardMap = playerUseMap;
            MenuObject.Instance.On_GetPlayerUseCardResult();
        }

        /// <summary>
        /// Success shows no popup and lets the menu react; failures show the localized error.
        /// </summary>
        public void On_SetHireCardResult(EServerErrorType result)
        {
            LogManager.Log_Debug("On_SetHireCardResult:" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_SetHireCardResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The two money amounts are logged for every result but reach the menu only on success.
        /// </summary>
        public void On_UnsetHireCardResult(int sellMoney, int timeMoney, EServerErrorType result)
        {
            LogManager.Log_Debug("On_UnsetHireCardResult:" + EServerErrorTypeLoc.GetLocalizedString(result) +
                                 "sellMoney:" + sellMoney + "timeMoney:" + timeMoney);
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_UnsetHireCardResult(sellMoney,timeMoney);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Upserts one member's entry by playerID: an existing key is overwritten through the
        /// indexer, a new key is added. The menu gets only the player ID and reads the entry back.
        /// </summary>
        public void On_udpatePlayerUseInfo(SGuildMemberUseInfo cardUseInfo)
        {
            LogManager.Log_Debug("On_udpatePlayerUseInfo," + cardUseInfo.nickname);

            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(cardUseInfo.playerID))
            {
                PlayerInfomation.Instance.GuildUseCardMap[cardUseInfo.playerID] = cardUseInfo;
            }
            else
            {
                PlayerInfomation.Instance.GuildUseCardMap.Add(cardUseInfo.playerID, cardUseInfo);
            }

            MenuObject.Instance.On_UdpatePlayerUseInfo(cardUseInfo.playerID);
        }

        /// <summary>
        /// Applies one pushed hire-card change to the slot map of one player. For example, adding
        /// card A to slot 2 of player 1001 while slot 2 holds card B removes B and then adds A.
        /// </summary>
        public void On_udpateGuildHireCardInfo(SHireCardInfo hireCardInfo, Int64 playerID, int slot, EOpreateType opreateType)
        {
            LogManager.Log_Debug("On_UdpateGuildHireCardInfo," + opreateType.Get());

            if (PlayerInfomation.Instance.GuildHireCardMap.ContainsKey(playerID))
            {
                MapHireCardInfo hireMap = PlayerInfomation.Instance.GuildHireCardMap[playerID];

                // Add and update behave the same: any card in the slot is removed before the new
                // one is added, so a repeated push cannot hit a duplicate key.
                if (opreateType.Get() == (int)EOpreateType.OP_ADD)
                {
                    if (hireMap.ContainsKey(slot))
                    {
                        hireMap.Remove(slot);
                    }
                    hireMap.Add(slot, hireCardInfo);
                }
                else if (opreateType.Get() == (int)EOpreateType.OP_REMOVE)
                {
                    if (hireMap.ContainsKey(slot))
                    {
                        hireMap.Remove(slot);
                    }
                }
                else if (opreateType.Get() == (int)EOpreateType.OP_UPDATE)
                {
                    if (hireMap.ContainsKey(slot))
                    {
                        hireMap.Remove(slot);
                    }
                    hireMap.Add(slot, hireCardInfo);
                }
            }
            else
            {
                MapHireCardInfo mapInfo = new MapHireCardInfo();
                mapInfo.Add(slot, hireCardInfo);
                PlayerInfomation.Instance.GuildHireCardMap.Add(playerID, mapInfo);
                LogManager.Log_Error("On_udpateGuildHireCardInfo Dont Have");
            }

            // The menu is told in every case, with the player, the operation and the card.
            MenuObject.Instance.On_GuildUpdateHireCardNotify(playerID, opreateType, hireCardInfo);
        }

        /// <summary>
        /// Records the received energy and its time on an existing member entry; an unknown player
        /// is ignored and the menu is not told.
        /// </summary>
        public void On_GiveEnergyNotify(Int64 playerID, int energy, Int64 getTime)
        {
            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(playerID))
            {
                PlayerInfomation.Instance.GuildUseCardMap[playerID].recvValue = energy;
                PlayerInfomation.Instance.GuildUseCardMap[playerID].recvTime = getTime;
            }
        }

        /// <summary>
        /// No state changes; the player sees the localized result in every case.
        /// </summary>
        public void On_GiveEnergyResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_GiveEnergyResult result:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        /// <summary>
        /// On success recvValue is set to 0, so the entry no longer shows uncollected energy; the
        /// menu is told even if the player has no entry.
        /// </summary>
        public void On_GetEnergyResult(Int64 playerID, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_GetEnergyResult account:{0} result:{1}",playerID, EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(playerID))
                {
                    PlayerInfomation.Instance.GuildUseCardMap[playerID].recvValue = 0;
                }
                MenuObject.Instance.On_GetEnergyResult(playerID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Stores the new count in RecvHopeNum, then refreshes the friend view.
        /// </summary>
        public void On_UpdateFriendEnergyGetNum(int num)
        {
            LogManager.Log_Debug(string.Format("On_UpdateFriendEnergyGetNum"));

            PlayerInfomation.Instance.RecvHopeNum = num;
            MenuObject.Instance.On_UpdateFriend();
        }

        /// <summary>
        /// Both branches show the localized result; only success tells the menu.
        /// </summary>
        public void On_GiveAllEnergyResult(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_GiveAllEnergyResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Same shape as the give-all reply: the menu is told only on success.
        /// </summary>
        public void On_GetAllEnergyResult(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_GetAllEnergyResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }            
        }

        /// <summary>
        /// The game type and MapID are set before LoadScene is called, so they are in place when
        /// the battle scene loads.
        /// </summary>
        public void On_OnlineWar_StartWar_succeed() {
            LogManager.Log_Debug(string.Format("On_OnlineWar_StartWar_succeed"));

            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.GameType = (int)EGameType.EGameType_OnlineWar;
            PlayerInfomation.Instance.MapID = -1;

            UIManager.LoadScene("Menu_Battle");
         }
 
         /// <summary>
         /// A failure only closes the wait indicator and shows the localized error; no scene change
         /// happens.
         /// </summary>
         public void On_OnlineWar_StartWar_failed(EServerErrorType ErrorCode) {
            LogManager.Log_Debug(string.Format("On_OnlineWar_StartWar_failed {0}", ErrorCode.GetString()));

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorCode));
         }
 
         /// <summary>
         /// Only logs; no wait indicator is closed and no UI changes.
         /// </summary>
         public void On_OnlineWar_StartWar_WaitOpponent() {
            LogManager.Log_Debug(string.Format("On_OnlineWar_StartWar_WaitOpponent"));
         }
 
         public void On_OnlineWar_CancelStartWarWait_succeed() {
            LogManager.Log_Debug(string.Format("On_OnlineWar_CancelStartWarWait_succeed"));
        }

        public void On_OnlineWar_WarOver() {
        }

        /// <summary>
        /// The day, base type and index reach the menu only on success; failures show the localized
        /// error.
        /// </summary>
        public void On_GetSevenDaysRewardResult(int dayID, ESevenDaysBaseType baseType, int index, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_GetSevenDaysRewardResult,{0},{1},{2},{3}",
                                               dayID, baseType.Get(), index, EServerErrorTypeLoc.GetLocalizedString(result)));

            PanelManagerCtrl.HideWait();

            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_GetSevenDaysRewardResult(dayID, baseType, index);   
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Unlike the reward reply, this one does not call HideWait.
        /// </summary>
        public void On_BuyHalfItemResult(int dayID, int index, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuyHalfItemResult", dayID, index, EServerErrorTypeLoc.GetLocalizedString(result)));
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_BuyHalfItemResult(dayID, index);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Stores the whole seven-day record and then tells the menu, so the refresh reads the new
        /// data.
        /// </summary>
        public void On_UpdateSevenDaysData(SSevenDaysData sevenDaysData)
        {
            LogManager.Log_Debug(string.Format("On_UpdateSevenDaysData" + sevenDaysData.curDay));
            PlayerInfomation.Instance.sSevenDaysData = sevenDaysData;
            MenuObject.Instance.On_UpdateSevenDaysData();
        }

        /// <summary>
        /// Closes the wait indicator, then stores the reward index before the menu refresh reads
        /// it.
        /// </summary>
        public void On_UpdateBossRewardIndex(int rewardIdx) {
            PanelManagerCtrl.HideWait();

            PlayerInfomation.Instance.RaidBossDropIdIndex = rewardIdx;

            MenuObject.Instance.On_UpdateRaidBossDropId();
        }

        /// <summary>
        /// Both branches close the wait indicator and show the localized result; only success tells
        /// the menu which activity paid out.
        /// </summary>
        public void On_GetActivityRewardResult(int acitivityID, EServerErrorType result)
        {
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_GetActivityReward(acitivityID);
            }
            else
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The three activity tables are passed to the menu without being stored here.
        /// </summary>
        public void On_GetActivityDataResult(MapActivityControlData controlData, MapActivityRewardData rewardMap, ActivityRecMap activityRecMap)
        {
            LogManager.Log_Debug("On_GetActivityDataResult " + controlData.Count);

            MenuObject.Instance.On_GetActivityData(controlData,rewardMap,activityRecMap);
        }

        /// <summary>
        /// Only the item map reaches the menu; the next refresh time is not used.
        /// </summary>
        public void On_EventShop_request_succeed(UInt32 NextRefreshTime, MapEventShop EventShopItems) {

            MenuObject.Instance.On_GetActivityShopData(EventShopItems);
        }

        public void On_EventShop_request_failed(EServerErrorType errorIndex) {

        }

        public void On_EventShop_refresh_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems) {

        }

        /// <summary>
        /// Closes the wait indicator and shows the localized refresh error.
        /// </summary>
        public void On_EventShop_refresh_failed(EServerErrorType errorIndex) {

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        /// <summary>
        /// After a purchase the event shop list is requested again, and the reply arrives in
        /// On_EventShop_request_succeed, which refreshes the shop with the new counts. The popup
        /// uses the eSuccess string key.
        /// </summary>
        public void On_EventShop_buy_succeed(int Postion, int Id, int BuyCount, int GlobalBuyCount) {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"));
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EventShop_request());
        }

        public void On_EventShop_buy_failed(EServerErrorType errorIndex) {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        /// <summary>
        /// Both maps go to the menu unchanged.
        /// </summary>
        public void On_GetFunctionMonthCardDataResult(MapVipFunctionMonthCard FunctionMonthcardDataMap, mapIntInt getRecMap)
        {
            MenuObject.Instance.On_GetFunctionMonthCardData(FunctionMonthcardDataMap, getRecMap);
        }
        /// <summary>
        /// On success the item ID goes to the same menu handler as activity rewards, with no
        /// HideWait and no popup; only failure closes the wait indicator and shows the error.
        /// </summary>
        public void On_GetFunctionMonthCardRewardResult(int itemID, EServerErrorType result)
        {
            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_GetActivityReward(itemID);
            }
            else
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// The count is only stored; no panel is told.
        /// </summary>
        public void On_UpdateLostIslandReviveNum(int reviveNum)
        {
            PlayerInfomation.Instance.reviveLostislandNum = reviveNum;
        }

        /// <summary>
        /// The popup opens for every result before the check; only success passes the slot to the
        /// menu.
        /// </summary>
        public void On_ReviveIslandCardResult(int slotID, EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Error("On_ReviveIslandCardResult" + EServerErrorTypeLoc.GetLocalizedString(result) + " Slot:" + slotID);

            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));

            if (result.Get() == (int)EServerErrorType.Succeeded)
            {
                MenuObject.Instance.On_ReviveIslandCardResult(slotID);
            }
        }

        /// <summary>
        /// NextRefreshTime is cast from UInt32 to int; under the default unchecked conversion a
        /// value above 2147483647 becomes negative. The request and refresh replies both end in
        /// On_Shop_request_succeed.
        /// </summary>
        public void On_GuildShop_request_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems GuildShopItems) {
            LogManager.Log_Debug(string.Format("On_GuildShop_request_succeed:{0}:{1}:{2}:{3}:{4}",
                                               NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities,GuildShopItems.Count));
            PanelManagerCtrl.HideWait();

            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities,GuildShopItems);
        }

        public void On_GuildShop_request_failed(EServerErrorType errorIndex) {
            LogManager.Log_Debug(string.Format("On_GuildShop_request_failed :{0}",EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        /// <summary>
        /// Shares the shop handler with the request reply, so a refresh replaces the list and
        /// counters the same way.
        /// </summary>
        public void On_GuildShop_refresh_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems GuildShopItems) {
            LogManager.Log_Debug(string.Format("On_GuildShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}",
                                               NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, GuildShopItems.Count));

            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold,
                                                              HasActivities, GuildShopItems);
        }

        /// <summary>
        /// GoldNotEnough goes to On_NoEnoughGold with no popup; other errors show the localized
        /// text.
        /// </summary>
        public void On_GuildShop_refresh_failed(EServerErrorType errorIndex) {

           LogManager.Log_Debug(string.Format("On_GuildShop_refresh_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
           PanelManagerCtrl.HideWait();
            if (errorIndex.Get() == (int)EServerErrorType.GoldNotEnough) {             //没钱了...
                MenuObject.Instance.On_NoEnoughGold();

            } else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }

        /// <summary>
        /// The popup text comes from an error code built here instead of one sent by the server;
        /// the position, ID and count reach the menu after it.
        /// </summary>
        public void On_GuildShop_buy_succeed(int Postion, int Id, int BuyCount) {
            LogManager.Log_Error(string.Format("On_GuildShop_buy_succeed:{0},{1},{2}",Postion,Id,BuyCount));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)));

            MenuObject.Instance.On_Shop_buy_succeed(Postion, Id, BuyCount);
        }


        /// <summary>
        /// Logs at error level, closes the wait indicator and shows the localized failure; no shop
        /// state changes.
        /// </summary>
        public void On_GuildShop_buy_failed(EServerErrorType errorIndex) {

            LogManager.Log_Error(string.Format("On_GuildShop_buy_failed:{0}",EServerErrorTypeLoc.GetLocalizedString(errorIndex) ));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        } 
    }
    #endregion 
}
