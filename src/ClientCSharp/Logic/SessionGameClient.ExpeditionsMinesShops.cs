/*
 * Handles server callbacks for expedition tasks, mine-hole exploration and invites,
 * push-notification counts and several shops. Each handler logs the response, often clears the
 * wait indicator through PanelManagerCtrl.HideWait, and updates the cached player state in
 * PlayerInfomation.Instance. It then forwards the change to MenuObject.Instance or shows a
 * localized popup. Mine-hole handlers keep MineinfoSimpleVec, MyAssistantMineInfoList and
 * MineHoleInviteInfoList in step with incremental server updates, and a few of them send follow-up
 * requests through CS_Main.Instance.g_commModule. Shop handlers differ mainly in which MenuObject
 * entry point they call and which error codes get a dedicated reaction.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ClientCSharp.Logic
{
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Applies one expedition task change to taskMap, keyed by taskUUID. Operation code 3
        /// removes the task, while codes 1 and 2 both insert the task or overwrite it. Any other
        /// code leaves the map unchanged but still notifies the menu. For example, code 3 with a
        /// UUID that is not in the map changes nothing, yet MenuObject is still called with the
        /// same arguments.
        /// </summary>
        public void On_UpdateExpeditionTask(EOpreateType opType, SExpeditionTask taskData)
        {
            LogManager.Log_Debug("On_UpdateExpeditionData" + opType.Get() + "taskData:"+  taskData.taskUUID);
                        
            // Without loaded expedition data there is no map to update, so the menu notification
            // at the end is skipped as well.
            if (PlayerInfomation.Instance.ExpeditionTaskData == null)
            {
                return;
            }

            if ( opType.Get() == 3)
            {
                // The ContainsKey check makes removing an unknown UUID a no-op rather than relying
                // on Remove's return value.
                if (PlayerInfomation.Instance.ExpeditionTaskData.taskMap.ContainsKey(taskData.taskUUID))
                {
                    PlayerInfomation.Instance.ExpeditionTaskData.taskMap.Remove(taskData.taskUUID);
                }
            }
            else if (opType.Get() == 1)
            {
                // Indexer assignment covers the existing-key case, and Add is only reached for new
                // keys, so Add can never throw on a duplicate key here.
                if (PlayerInfomation.Instance.ExpeditionTaskData.taskMap.ContainsKey(taskData.taskUUID))
                {
                    PlayerInfomation.Instance.ExpeditionTaskData.taskMap[taskData.taskUUID] = taskData;
                }
                else
                {
                    PlayerInfomation.Instance.ExpeditionTaskData.taskMap.Add(taskData.taskUUID, taskData);
                }
            }
            else if (opType.Get() == 2)
            {
                if (PlayerInfomation.Instance.ExpeditionTaskData.taskMap.ContainsKey(taskData.taskUUID))
                {
                    PlayerInfomation.Instance.ExpeditionTaskData.taskMap[taskData.taskUUID] = taskData;

                }
                else
                {
                    PlayerInfomation.Instance.ExpeditionTaskData.taskMap.Add(taskData.taskUUID, taskData);
                }
                
            }
            // Runs for every operation code once the data exists, so the menu sees the raw opType
            // and decides for itself how to redraw.
            MenuObject.Instance.On_UpdateExpeditionTask(opType, taskData);

        }

        /// <summary>
        /// Result code 0 is treated as success and hands the reward to the menu; any other code
        /// shows the localized error text instead.
        /// </summary>
        public void On_GetExpeditionRewardResult(EServerErrorType result,itemInfoSimple reward)
        {
            LogManager.Log_Error("On_GetExpeditionRewardResult:" + EServerErrorTypeLoc.GetLocalizedString(result) + "reward:" + reward);
            
            // The wait indicator is cleared before branching, so it disappears on both success and
            // failure.
            PanelManagerCtrl.HideWait();
            if(result.Get() == 0)
            {
                MenuObject.Instance.On_GetExpeditionRewardResult(reward);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));

            }
        }
  
        /// <summary>
        /// Scans every friend entry rather than looking the account up directly, and updates only
        /// friends whose account string matches exactly.
        /// </summary>
        public void On_UpdateFriendCardExpeditiondTime(string friendAccount, long expeditionUsedTime)
        {
            LogManager.Log_Debug($"On_UpdateFriendCardExpeditiondTime  Account:{friendAccount} expeditionUsedTime:{expeditionUsedTime}");

            foreach (var pair in PlayerInfomation.Instance.FriendDict)
            {
                string account = pair.Key;
                PlayerInfo playerinfo = pair.Value;

                if (account.Equals(friendAccount))
                {
                    // A matching friend without a lead card only gets a debug log; the time update
                    // is skipped.
                    if (playerinfo.LeadCard != null)
                    {
                        // The (int) cast keeps only the low 32 bits of the long, so a value above
                        // int.MaxValue arrives with a different, possibly negative, value.
                        playerinfo.UpdateExpeditionTime((int)expeditionUsedTime);
                    }
                  else
                    {
                        LogManager.Log_Debug("On_UpdateFriendCardExpeditiondTime Dont have LeadCard");
                    }
                }
            }

        }

        /// <summary>
        /// Replaces one star-reward record map: type 1 writes dayStarRec and type 2 writes
        /// weekStarRec. Other types, or a null ExpeditionTaskData, are ignored, and no menu
        /// notification is sent either way.
        /// </summary>
        public void On_UpdateExpeditionStarReward(EExpeditionStarRewardType rewardType, mapIntInt starRewardMap)
        {
            LogManager.Log_Error($"On_UpdateExpeditionStarReward   rewardType:{rewardType.Get()}, starRewardMapNum:{starRewardMap.Count}");

            if (PlayerInfomation.Instance.ExpeditionTaskData != null)
            {
                if(rewardType.Get() == 1)
                {
                    // Stores the received map object itself, so later reads of dayStarRec see
                    // exactly what the server sent.
                    PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec = starRewardMap;
                }
                else if( rewardType.Get() == 2)
                {
                    PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec = starRewardMap;
                }

            }
        }

        /// <summary>
        /// Full refresh of both reward records at once, unlike On_UpdateExpeditionStarReward which
        /// replaces only one of them.
        /// </summary>
        public void On_UpdateExpeditionRewardRecord(mapIntInt dayRec, mapIntInt weekRec)
        {
            LogManager.Log_Error($"On_UpdateExpeditionRewardRecord ");
            if (PlayerInfomation.Instance.ExpeditionTaskData != null)
            {
                PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec = dayRec;
                PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec = weekRec;
            }
        }

        /// <summary>
        /// Copies both star counters into the expedition data when it exists.
        /// </summary>
        public void On_UpdateExpeditionStarNum(int dayStarNum, int weekStarNum)
        {
            LogManager.Log_Error("On_UpdateExpeditionStarNum dayStarNum:" + dayStarNum + "    weekStarNum:" + weekStarNum);
            if (PlayerInfomation.Instance.ExpeditionTaskData != null)
            {
                PlayerInfomation.Instance.ExpeditionTaskData.dayStarNum = dayStarNum;
                PlayerInfomation.Instance.ExpeditionTaskData.weekStarNum = weekStarNum;
            }

            // Called outside the null check, so the menu is told to refresh even when there was no
            // expedition data to write into.
            MenuObject.Instance.On_UpdateExpeditionStarNum();
        }

        //********************************* 矿坑探索相关 *************************************
        public void On_releaseMineExploreProtectResult(EServerErrorType result,
         long mineID)
        {
            LogManager.Log_Debug($"On_releaseMineExploreProtectResult: MineID:{mineID.ToString()} ");
        }

        /// <summary>
        /// Always clears the wait indicator and shows the localized text for the result, whatever
        /// its code.
        /// </summary>
        public void On_updatemineOwnerStatus(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        /// <summary>
        /// Only isValid == 1 forwards the mine ID to the menu; any other value just clears the wait
        /// indicator.
        /// </summary>
        public void On_requestMineHoleStatusResult(long mineID, int isValid)
        {
            LogManager.Log_Debug($"On_requestMineHoleStatusResult: MineID:{mineID.ToString()} isValid{isValid.ToString()}");
            PanelManagerCtrl.HideWait();
            if (isValid == 1)
            {
                MenuObject.Instance.On_RequestMineHoleStatusResult(mineID);
            }
        }

        /// <summary>
        /// Applies an incremental mine-hole change to MineinfoSimpleVec. The first existing entry
        /// with the same mineID is removed first. Code 1 (Add) and code 0 (Update) then append the
        /// new info, and code 2 (Remove) leaves it removed. For example, an update for mine 7 that
        /// is already cached removes the old entry and appends the new one at the end of the list.
        /// </summary>
        public void On_updateMineHoleSimpleInfo(mineOperateType operateType, MineHoleSimpleInfo mineinfo)
        {
            LogManager.Log_Debug($"On_updateMineHoleSimpleInfo MineOperateType:{operateType.GetString()}");
            // The count is read once before the loop; this is consistent because the loop breaks
            // immediately after RemoveAt.
            for (int i = 0, count = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < count; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
                if (info.mineID == mineinfo.mineID)
                {
                    // Removing before re-adding keeps at most one entry per mineID for add and
                    // update, as long as the list had no duplicates before.
                    PlayerInfomation.Instance.MineinfoSimpleVec.RemoveAt(i);
                    break;
                }
            }
            // Codes outside 0, 1 and 2 still remove the old entry but send no menu notification.
            if(operateType.Get()== 1)
            {
                PlayerInfomation.Instance.MineinfoSimpleVec.Add(mineinfo);
                MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Add, mineinfo);
            }
            else if (operateType.Get() == 2)
            {
                MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Remove, mineinfo);
            }
            else if (operateType.Get() == 0)
            {
                PlayerInfomation.Instance.MineinfoSimpleVec.Add(mineinfo);
                MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Update, mineinfo);
            }

        }

        /// <summary>
        /// Replaces the cached management info as a whole and asks the menu to redraw it.
        /// </summary>
        public void On_updateMineHoleManageInfo(PlayerManageMineHoleInfo ManageMineInfoSimple)
        {
            LogManager.Log_Debug($"On_updateMineHoleManageInfo");
            PlayerInfomation.Instance.ManageMineInfoSimple = ManageMineInfoSimple;
            MenuObject.Instance.On_updateMineHoleManageInfo();

        }

        /// <summary>
        /// Handles the reply to a mine exploration. The entries are logged for their remaining time
        /// only. Code 296 shows the "eMineHole_Limit_Number" string, any other non-zero code shows
        /// the generic localized error, and 0 passes the mine list to the menu.
        /// </summary>
        public void On_exploreMineResult(EServerErrorType result,
         vectorMineHoleSimpleInfo mineIDList)
        {
            LogManager.Log_Debug($"On_exploreMineResult: {EServerErrorTypeLoc.GetLocalizedString(result)},Count:{mineIDList.Count}");
            for (int index = 0; index < mineIDList.Count; index++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)mineIDList[index];
                LogManager.Log_Debug("Mine left Time:" + info.mineLeftTime);

            }
            PanelManagerCtrl.HideWait();
            if(result.Get()== 296)
            {
                PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("eMineHole_Limit_Number")));
            }
            else if (result.Get() != 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else
            {
                MenuObject.Instance.On_exploreMineResult(mineIDList);
            }
            // A second, separate check: every non-zero result, 296 included, also calls
            // On_exploreMineFail after its popup, so failures get both a message and the failure
            // callback.
            if (result.Get() != 0)
            {
                MenuObject.Instance.On_exploreMineFail();
            }

        }


        /// <summary>
        /// After resources are collected, finds the cached mine and sends an abortMine request for
        /// it. The flag is true when the mine's owner nickname equals the player's own nickname and
        /// false otherwise. The local entry is then dropped.
        /// </summary>
        public void On_getMineResourcesResutl(long mineID, int itemID, int count)
        {
            LogManager.Log_Debug($"On_getMineResourcesResutl,mineID: {mineID},itemID:{itemID}, count:{count}");
            PanelManagerCtrl.HideWait();
            for (int i = 0, iCount = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < iCount; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
                if(info.mineID == mineID)
                {
                    // Compares against the cached mine entry, so a mineID not in MineinfoSimpleVec
                    // sends no abortMine request at all.
                    if (info.mineOwnerNick.Equals(PlayerInfomation.Instance.NickName))
                    {
                        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(mineID, true));
                    }
                    else
                    {
                        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(mineID, false));
                    }

                    break;
                }
            }

            // Runs whether or not the mine was found in the loop, so local removal does not depend
            // on the abort request being sent.
            PlayerInfoDataTool.RemoveMineInfo(mineID);
        }


        public void On_abortMineResult(long mineID, EServerErrorType result)
        {
            LogManager.Log_Debug($"On_abortMineResult: {EServerErrorTypeLoc.GetLocalizedString(result)},Mine ID:{mineID}");

        }

        /// <summary>
        /// Writes the new remaining life into the mineLeftTime field of the first cached entry with
        /// that ID. An unknown ID changes nothing, and no menu notification is sent.
        /// </summary>
        public void On_updateMineLife(long ID, int leftMineLife)
        {
            LogManager.Log_Debug($"On_updateMineLife,leftMineLife,ID:{ID}, Left{leftMineLife}");
            for (int i = 0, iCount = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < iCount; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
                if (info.mineID == ID)
                {
                    info.mineLeftTime = leftMineLife;
                    break;
                }
            }

        }

        /// <summary>
        /// On success code 0, sets the game type and map ID before loading the "Menu_Battle" scene,
        /// so the battle scene can read them from PlayerInfomation. Failures show the localized
        /// error instead.
        /// </summary>
        public void On_StartMineHolePvPGameResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_StartMineHolePvPGameResult:" + EServerErrorTypeLoc.GetLocalizedString(reason)));

            PanelManagerCtrl.HideWait();
            if (reason.Get() == 0)
            {
                PlayerInfomation.Instance.GameType = 8;
                PlayerInfomation.Instance.MapID = -3;
                UIManager.LoadScene("Menu_Battle");
            }
            else
            {
                LogManager.Log_Debug($"On_StartMineHolePvPGameResult {reason.GetString()}");
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        public void On_QuitMineHolePvPGameResult(EServerErrorType reason)
        {
            LogManager.Log_Debug($"On_QuitMineHolePvPGameResult:{EServerErrorTypeLoc.GetLocalizedString(reason)}");
        }

        /// <summary>
        /// Success only tells the menu the game was created; failure shows the localized error.
        /// </summary>
        public void On_CreateMineHolePvPGameResult(EServerErrorType result)
        {
            LogManager.Log_Debug($"On_CreateMineHolePvPGameResult,{EServerErrorTypeLoc.GetLocalizedString(result)}");
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_CreateMineHolePvPGameOk();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Passes the opponent list straight to the menu; an empty vector is forwarded as is.
        /// </summary>
        public void On_RequestMineHolePvPOpponentOK(vectoPvPOpponentInfos infoVec)
        {


            LogManager.Log_Debug($"On_RequestMineHolePvPOpponentOK,Num:{infoVec.Count}");
            PanelManagerCtrl.HideWait();

            MenuObject.Instance.On_RequestMineHolePvPOpponent(infoVec);
        }

        /// <summary>
        /// After the error popup, the menu gets the same callback as on success but with a new
        /// empty vector, so one UI path handles both outcomes.
        /// </summary>
        public void On_RequestMineHolePvPOpponentFailed(EServerErrorType reason)
        {
            LogManager.Log_Debug($"On_RequestMineHolePvPOpponentFailed");

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            MenuObject.Instance.On_RequestMineHolePvPOpponent(new vectoPvPOpponentInfos());
        }

        /// <summary>
        /// Full mine list sync: both the mine list and the management info are replaced with the
        /// received objects. The two menu refreshes then run, list first and management info
        /// second.
        /// </summary>
        public void On_sendServerMineHoleListResult(vectorMineHoleSimpleInfo mineinfoSimpleVec,
           PlayerManageMineHoleInfo ManageMineInfoSimple)
        {
            LogManager.Log_Debug($"On_sendServerMineHoleListResult:count{mineinfoSimpleVec.Count}");
            // Each element is cast to MineHoleSimpleInfo, but nothing is done with the result.
            for (int i = 0; i < mineinfoSimpleVec.Count; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)mineinfoSimpleVec[i];
            }
            PlayerInfomation.Instance.MineinfoSimpleVec = mineinfoSimpleVec;
            PlayerInfomation.Instance.ManageMineInfoSimple = ManageMineInfoSimple;

            MenuObject.Instance.On_sendServerMineHoleList();
            MenuObject.Instance.On_updateMineHoleManageInfo();
        }

        /// <summary>
        /// New invites are appended to MineHoleInviteInfoList without checking for existing IDs, so
        /// receiving the same invite twice stores it twice. The menu gets the received batch, not
        /// the whole list.
        /// </summary>
        public void On_RecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite)
        {
            LogManager.Log_Debug($"On_RecvNewMineInvite:{vectorMIneInvite.Count}");
            for (int i = 0, count = vectorMIneInvite.Count; i < count; i++)
            {
                MineHoleInviteInfo newmineholeinfo = (MineHoleInviteInfo)vectorMIneInvite[i];
                PlayerInfomation.Instance.MineHoleInviteInfoList.Add(newmineholeinfo);
            }
            MenuObject.Instance.On_RecvNewMineInvite(vectorMIneInvite);
        }

        /// <summary>
        /// Full replacement of the invite list: it is cleared first and then refilled in server
        /// order. Unlike the new-invite handler, the menu is not notified here.
        /// </summary>
        public void On_sendMyMineHoleInviteInfoList(vectorMineHoleInviteInfo mineHoleInviteinfoVec)
        {
            LogManager.Log_Debug($"On_sendMyMineHoleInviteInfoList:{mineHoleInviteinfoVec.Count}");
            PlayerInfomation.Instance.MineHoleInviteInfoList.Clear();
            for (int i = 0, count = mineHoleInviteinfoVec.Count; i < count; i++)
            {
                MineHoleInviteInfo newmineholeinfo = (MineHoleInviteInfo)mineHoleInviteinfoVec[i];
                PlayerInfomation.Instance.MineHoleInviteInfoList.Add(newmineholeinfo);
            }
        }

        /// <summary>
        /// Whatever the result, the invite with this ID is removed from the cached list and the
        /// menu is told to drop it. Success then calls On_acceptInviteForMineHoleResult, and
        /// failure passes the localized error text to the failure callback.
        /// </summary>
        public void On_acceptInviteForMineHoleResult(long ID, string account, EServerErrorType result)
        {
            Debug.LogError("Response acceptInviteForMineHole:"+SyncTime.GetSystemTimeLong());
            LogManager.Log_Debug($"On_acceptInviteForMineHoleResult:{ID},{account},{EServerErrorTypeLoc.GetLocalizedString(result)}");
            PanelManagerCtrl.HideWait();
            if(result.Get()== 0)
            {
                for (int i = 0, count = PlayerInfomation.Instance.MineHoleInviteInfoList.Count; i < count; i++)
                {
                    MineHoleInviteInfo info = PlayerInfomation.Instance.MineHoleInviteInfoList[i];
                    if(info.ID == ID)
                    {
                        // Removal happens inside the loop over a cached count, which is consistent
                        // only because the loop breaks right after.
                        PlayerInfomation.Instance.MineHoleInviteInfoList.Remove(info);
                        MenuObject.Instance.On_RemoveMineHoleInvite(ID);
                        break;
                    }
                }
                MenuObject.Instance.On_acceptInviteForMineHoleResult(ID, account);
            }
            else
            {
                for (int i = 0, count = PlayerInfomation.Instance.MineHoleInviteInfoList.Count; i < count; i++)
                {
                    MineHoleInviteInfo info = PlayerInfomation.Instance.MineHoleInviteInfoList[i];
                    if (info.ID == ID)
                    {
                        PlayerInfomation.Instance.MineHoleInviteInfoList.Remove(info);
                        MenuObject.Instance.On_RemoveMineHoleInvite(ID);
                        break;
                    }
                }
                MenuObject.Instance.On_acceptInviteForMineHoleResultFail(EServerErrorTypeLoc.GetLocalizedString(result));

            }

        }

        public void On_getAttackCoinResult(EServerErrorType result)
        {

            LogManager.Log_Debug("On_getAttackCoinResult:" + EServerErrorTypeLoc.GetLocalizedString(result));

        }

        /// <summary>
        /// The received number is only logged; the menu callback takes no argument.
        /// </summary>
        public void On_GetMaxHopeBuyNumResult(int num)
        {
            LogManager.Log_Debug("On_GetMaxHopeBuyNumResult:" + num);
            MenuObject.Instance.On_GetMaxHopeBuyNumResult();

        }

        /// <summary>
        /// Replaces the assistant mine list with the received vector; the per-element cast loop has
        /// no effect on the stored data.
        /// </summary>
        public void On_sendMyAssistantMineInfoList(vectorMineHoleSimpleInfo mineinfoSimpleVec)
        {
            LogManager.Log_Debug("On_sendMyAssistantMineInfoList:" + mineinfoSimpleVec.Count);


            for (int i = 0; i < mineinfoSimpleVec.Count; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)mineinfoSimpleVec[i];
            }
            PlayerInfomation.Instance.MyAssistantMineInfoList = mineinfoSimpleVec;

        }

        public void On_requestMineInviterdetailsAck(EServerErrorType result, MineHoleSimpleInfo minesimpleInfo)
        {
            LogManager.Log_Debug("On_requestMineInviterdetailsAck:" + EServerErrorTypeLoc.GetLocalizedString(result));
            
        }

        public void On_EquipAssitantCardResult(vectorInt slotvec, EServerErrorType result)
        {
            LogManager.Log_Debug("On_EquipAssitantCardResult:" + EServerErrorTypeLoc.GetLocalizedString(result));
        }

        public void On_UpdateActivityRecData(ActivityRecMap activityRecData)
        {
            LogManager.Log_Debug("On_UpdateActivityRecData");
        }

        /// <summary>
        /// Inserts or updates one assistant mine. A matching mineID is removed and the new info
        /// appended, so an updated entry moves to the end of the list. isUpdate picks between the
        /// Update and Add notifications. For example, a mine not yet in the list is appended and
        /// reported as Add.
        /// </summary>
        public void On_updateMyAssistantMineInfo(MineHoleSimpleInfo mineinfoSimple)
        {
            LogManager.Log_Debug("On_updateMyAssistantMineInfo");

            bool isUpdate = false;
            for (int i = 0, count = PlayerInfomation.Instance.MyAssistantMineInfoList.Count; i < count; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)PlayerInfomation.Instance.MyAssistantMineInfoList[i];
                if (info.mineID == mineinfoSimple.mineID)
                {
                    isUpdate = true;
                    PlayerInfomation.Instance.MyAssistantMineInfoList.RemoveAt(i);
                    break;
                }
            }
            PlayerInfomation.Instance.MyAssistantMineInfoList.Add(mineinfoSimple);
            if (isUpdate)
            {
                MenuObject.Instance.On_UpdateMyAssistantMineInfo(OperationResponse.Update, mineinfoSimple);
            }
            else
            {
                MenuObject.Instance.On_UpdateMyAssistantMineInfo(OperationResponse.Add, mineinfoSimple);
            }

        }

        /// <summary>
        /// Only result code 305 triggers PlayerInfoDataTool.SendAllMineData; every other result is
        /// just logged.
        /// </summary>
        public void On_inviteSharingMineHoleResult(EServerErrorType result, MineHoleInviteInfo inviteInfo)
        {
            LogManager.Log_Debug("On_inviteSharingMineHoleResult");
            if(result.Get()== 305)
            {
                PlayerInfoDataTool.SendAllMineData();
            }
        }

        /// <summary>
        /// Forwards the invite update to the menu without touching the cached invite list.
        /// </summary>
        public void On_updateMineInviteInfo(MineHoleInviteInfo mineholeInviteInfo)
        {
            MenuObject.Instance.On_updateMineInviteInfo(mineholeInviteInfo);
        }
        //********************************* 矿坑探索相关 ***************************************

        //消息推送
        public void On_UpdatePushNotificationNum(vectorInt intvec)
        {
            // Replaces the stored notification counts with the received vector reference.
            PlayerInfomation.Instance.NotificationVec = intvec;
        }

        /// <summary>
        /// Stores the returned counts and always shows the localized text for the return code,
        /// including for success.
        /// </summary>
        public void On_selectPushNumAck(vectorInt numList, EServerErrorType returnCode)
        {
            PlayerInfomation.Instance.NotificationVec = numList;
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(returnCode));
        }

        //普通商店
        public void On_VipShop_request_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems)
        {
            LogManager.Log_Debug(string.Format("On_VipShop_request_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_VipShop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems);
        }

        public void On_VipShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_VipShop_request_failed:{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        /// <summary>
        /// A successful refresh reuses the same menu entry point as the initial request, so the
        /// shop redraws the same way in both cases.
        /// </summary>
        public void On_VipShop_refresh_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems)
        {
            LogManager.Log_Debug(string.Format("On_VipShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_VipShop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems);
        }

        /// <summary>
        /// Code 37 goes to On_NoEnoughGold instead of a popup; every other code shows the localized
        /// error.
        /// </summary>
        public void On_VipShop_refresh_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_VipShop_refresh_failed:{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            if (errorIndex.Get() == 37)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }

        public void On_VipShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
            LogManager.Log_Error(string.Format("On_VipShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_VipShop_buy_succeed(Postion, Id, BuyCount);
        }

        /// <summary>
        /// Codes 37 and 308 both go to On_NoEnoughGold, code 205 goes to On_GoToVip, and any other
        /// code shows the localized error popup.
        /// </summary>
        public void On_VipShop_buy_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_VipShop_buy_failed:{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex)))+ "errorIndex:"+errorIndex.Get());
            PanelManagerCtrl.HideWait();

            if ( errorIndex.Get() == 37)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else if(errorIndex.Get() == 205)
            {
                MenuObject.Instance.On_GoToVip();
            }
            else if (errorIndex.Get() == 308)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }
        

        //天梯pvp商店
        public void On_ArenaPvpShop_request_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems ArenaPvpShopItems)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_request_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems);
        }

        public void On_ArenaPvpShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_request_failed :{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        public void On_ArenaPvpShop_refresh_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems ArenaPvpShopItems)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems);
        }

        /// <summary>
        /// Same gold check as the normal shop refresh: code 37 goes to On_NoEnoughGold and
        /// everything else gets a popup.
        /// </summary>
        public void On_ArenaPvpShop_refresh_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_refresh_failed :{0}",(EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            if (errorIndex.Get() == 37)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }

        /// <summary>
        /// Shows the localized text for code 0 as a success popup before the menu applies the
        /// purchase.
        /// </summary>
        public void On_ArenaPvpShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
            LogManager.Log_Error(string.Format("On_ArenaPvpShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)));
            MenuObject.Instance.On_Shop_buy_succeed(Postion, Id, BuyCount);
        }

        /// <summary>
        /// Always shows the fixed "ePvpShop_LessPvpMoney" message, whatever error code arrived; the
        /// code itself is only logged.
        /// </summary>
        public void On_ArenaPvpShop_buy_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_ArenaPvpShop_buy_failed:{0}",(EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("ePvpShop_LessPvpMoney"));
        }
        

        //孤岛商店
        public void On_LostIslandShop_request_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems LostIslandShopItems)
        {
            LogManager.Log_Debug(string.Format("On_LostIslandShop_request_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems);
        }

        public void On_LostIslandShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_LostIslandShop_request_failed :{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        public void On_LostIslandShop_refresh_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems LostIslandShopItems)
        {
            LogManager.Log_Debug(string.Format("On_LostIslandShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems);
        }

        /// <summary>
        /// Code 37 triggers On_NoEnoughGold; any other code shows the localized error.
        /// </summary>
        public void On_LostIslandShop_refresh_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_refresh_failed :{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            if (errorIndex.Get() == 37)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }

        /// <summary>
        /// Like the arena shop, shows the code-0 localized text as a success popup before updating
        /// the menu.
        /// </summary>
        public void On_LostIslandShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
            LogManager.Log_Error(string.Format("On_LostIslandShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)));
            MenuObject.Instance.On_Shop_buy_succeed(Postion, Id, BuyCount);
        }

        /// <summary>
        /// Shows the fixed "eLostShop_NotEnoughHonor" message for every failure code.
        /// </summary>
        public void On_LostIslandShop_buy_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_ArenaPvpShop_buy_failed:{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eLostShop_NotEnoughHonor"));
        }

        
        //raidboss商店
        public void On_RaidBossShop_request_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems RaidBossShopItems)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_request_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems);
        }

        /// <summary>
        /// On failure, clears the wait indicator and shows the localized error for the code.
        /// </summary>
        public void On_RaidBossShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_request_failed :{0}", (EServerErrorTypeLoc.GetLocalizedString(errorIndex))));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

    }
}
