/*
 * Receives the server's replies and push notifications for guild and expedition features, and
 * keeps the client in step with them. Each callback writes into the shared
 * PlayerInfomation.Instance state, mainly its Clan object and its expedition maps, and then asks
 * MenuObject.Instance to redraw the affected view. Request replies generally hide the wait
 * indicator through PanelManagerCtrl, and failures show the localized text for the server error.
 * Clan is rebuilt by the data, create and join-passed callbacks and set to null on exit, on being
 * fired or on guild termination. For that reason many handlers skip their state changes when Clan
 * is null, and later messages then have nothing to update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
namespace ClientCSharp.Logic
{
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Replaces any previous MyClanInfo with one built from the full snapshot, including
        /// furnace info, before refreshing the menu. It then sends four follow-up requests, whose
        /// replies come back through other callbacks.
        /// </summary>
        public void On_GuildDataResults(GuildProperty SelfGuildInfo, vectorGuildMemberInfos MemberDataInfos, GuildFurnaceInfo GuildFuranceInfo)
        {
            LogManager.Log_Debug("On_GuildDataResultsSelfGuildInfo.GuildId" + SelfGuildInfo.GuildId + "MemberDataInfos.Count" + MemberDataInfos.Count);
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberDataInfos, GuildFuranceInfo);
            MenuObject.Instance.On_ClanUpdate(SelfGuildInfo, MemberDataInfos);
            // The applicant-list request goes out only after Clan has been assigned.
            // On_GuildApplicantListResults drops its reply when Clan is null, so sending the
            // request earlier could lose the list.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildApplicantListRequest());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetHireCardList());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPlayerHireCard());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPlayerUseCard());
        }
        /// <summary>
        /// Stores the applicant list only when a clan is loaded. Otherwise the reply is ignored and
        /// no redraw happens.
        /// </summary>
        public void On_GuildApplicantListResults(vectorGuildApplicantInfos ApplicantList)
        {
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan.SetApplicant(ApplicantList);
                MenuObject.Instance.On_ClanApplicant();
            }
        }
        /// <summary>
        /// Turns the single search hit into a list. A null result becomes an empty list, so the
        /// menu always receives a list and never null.
        /// </summary>
        public void On_GuildSearchSucceed(GuildInfo GuildInfo)
        {
            LogManager.Log_Debug("On_GuildSearchResults ");
            List<GuildInfo> temp = new List<GuildInfo>();
            if (GuildInfo != null)
            {
                temp.Add(GuildInfo);
            }
            MenuObject.Instance.On_SearchClanList(temp);
        }
        public void On_GuildSearchFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        /// <summary>
        /// Builds the clan from the guild properties and the creator's single member record, using
        /// the two-argument MyClanInfo constructor, which takes no furnace info.
        /// </summary>
        public void On_GuildCreateSucceed(GuildProperty SelfGuildInfo, GuildMemberInfo MemberData)
        {
            PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberData);
            MenuObject.Instance.On_ClanCreate();
        }
        public void On_GuildCreateFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildCreateFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            // Error code 231 is sent to the menu's On_NoEnoughGold handler instead of a popup.
            // Every other code shows the generic localized error popup.
            if (errorIndex.Get() == 231)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }
        public void On_GuildJoinSucceed()
        {
            LogManager.Log_Debug("On_GuildJoinSucceed ");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGuildApplicationSuccess"));
            // A nonzero CurrentJoinClanID is taken as the clan the join was for. It is passed to
            // the menu and then reset to 0, so a repeated success message only shows the popup
            // again.
            if (PlayerInfomation.Instance.CurrentJoinClanID != 0)
            {
                MenuObject.Instance.On_GuildJoinSucceed(PlayerInfomation.Instance.CurrentJoinClanID);
                PlayerInfomation.Instance.CurrentJoinClanID = 0;
            }             
        }
        public void On_GuildJoinFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildJoinFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            // On failure the pending id is cleared without a menu call, so the next join attempt
            // starts from 0.
            if (PlayerInfomation.Instance.CurrentJoinClanID != 0)
            {                
                PlayerInfomation.Instance.CurrentJoinClanID = 0;
            }     
        }
        public void On_GuildSetJobSucceed(long MemberId, EGuildJobType JobId)
        {
            LogManager.Log_Debug("On_GuildSetJobSucceed " + MemberId);
            // Changes the job only for a member already present in MemberList. If the id is
            // unknown or there is no clan, nothing changes and no redraw happens.
            if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberJob = JobId;
                MenuObject.Instance.On_ClanUpdateMember(PlayerInfomation.Instance.Clan.MemberList[MemberId]);
            }
        }
        public void On_GuildSetJobFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildSetJobFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildFireSucceed(long MemberId)
        {
            LogManager.Log_Debug("On_GuildFireSucceed " + MemberId);
            if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                // Keeps the record before removing it, because On_ClanRemoveMember is given the
                // member object after it has left MemberList.
                GuildMemberInfo tempInfo = PlayerInfomation.Instance.Clan.MemberList[MemberId];
                PlayerInfomation.Instance.Clan.MemberList.Remove(MemberId);
                MenuObject.Instance.On_ClanRemoveMember(tempInfo);
            }
        }
        public void On_GuildFireFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildFireFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildExitSucceed()
        {
            LogManager.Log_Debug("On_ClanExitSucceed ");
            PanelManagerCtrl.HideWait();
            // Clan is cleared before the menu callbacks run, so they see that the player has no
            // clan. The applicant view is then redrawn as well.
            PlayerInfomation.Instance.Clan = null;
            MenuObject.Instance.On_ClanQuit();
            MenuObject.Instance.On_ClanApplicant();
        }
        public void On_GuildExitFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildExitFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildJoinPassSucceed(long ObjectId)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_GuildJoinPassSucceed " + ObjectId.ToString());
            if (PlayerInfomation.Instance.Clan != null)
            {
                
                // Removes the accepted applicant by id and redraws the applicant list. The new
                // member is not added to MemberList here.
                PlayerInfomation.Instance.Clan.ApplicantList.Remove(ObjectId);
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"));
                MenuObject.Instance.On_ClanApplicant();
            }
        }
        public void On_GuildJoinPassFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildJoinPassFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildJoinRejectSucceed(long ObjectId)
        {
            LogManager.Log_Debug("On_GuildJoinRejectSucceed " + ObjectId.ToString());
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Clan != null)
            {
                // Removes the rejected applicant by id. The success popup and the redraw happen
                // only when a clan is loaded.
                PlayerInfomation.Instance.Clan.ApplicantList.Remove(ObjectId);
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"));          
                MenuObject.Instance.On_ClanApplicant();
            }
        }
        public void On_GuildJoinRejectFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildJoinRejectFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildMemberUpdate_Lv(long MemberId, uint MemberLv)
        {
            LogManager.Log_Debug("On_GuildMemberUpdate_Lv" + MemberId + "MemberLv" + MemberLv);
            // Only members already in MemberList are updated. New members come in through
            // On_GuildNewMemberCame.
            if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberLevel = MemberLv;
                // The clan's own copy of the local player's level is updated only when the changed
                // member is the local player. For example, with CharacterID 42, MemberId 42
                // updates both the list entry and the clan's level, while MemberId 7 updates only
                // the list entry.
                if (PlayerInfomation.Instance.Clan != null && MemberId == PlayerInfomation.Instance.CharacterID)
                {
                    PlayerInfomation.Instance.Clan.UpdateMemberLevel(MemberLv);
                }  
                MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
            }
        }
        public void On_GuildMemberUpdate_Dedicate(long MemberId, uint MemberDedicate)
        {
            LogManager.Log_Debug("On_GuildMemberUpdate_Dedicate" + MemberId + "MemberDedicate" + MemberDedicate);
            if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberDedicate = MemberDedicate;
                // For the local player, the clan's own dedicate value is updated as well as the
                // member entry, so the player's own view and the member list agree.
                if (PlayerInfomation.Instance.Clan != null && MemberId == PlayerInfomation.Instance.CharacterID)
                {
                    PlayerInfomation.Instance.Clan.UpdateMemberDedicate(MemberDedicate);
                }  
                MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
            }
        }
        public void On_GuildMemberUpdate_Job(long MemberId, EGuildJobType MemberJob)
        {
            LogManager.Log_Debug("On_GuildMemberUpdate_Job" + MemberId + "MemberJob" + MemberJob);
            if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberJob = MemberJob;
                // When the local player's job changes, UpdateJob keeps the clan's record of the
                // player's own job in line with the member list.
                if (PlayerInfomation.Instance.Clan != null && MemberId == PlayerInfomation.Instance.CharacterID)
                {
                    PlayerInfomation.Instance.Clan.UpdateJob(MemberJob);
                }  
                MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
            }
        }
        public void On_GuildNewMemberCame(GuildMemberInfo MemberData)
        {
            if (PlayerInfomation.Instance.Clan != null)
            {                
                // Assigning through the indexer inserts a new member or overwrites an existing
                // one. A repeated notice for the same MemberId therefore replaces the record and
                // does not throw.
                PlayerInfomation.Instance.Clan.MemberList[MemberData.MemberId] = MemberData;
                MenuObject.Instance.On_ClanNewMember(MemberData);
            }

        }
        /// <summary>
        /// Another member has left. The record is removed only if present, and it is passed to the
        /// menu after removal.
        /// </summary>
        public void On_GuildMemberLeave(long MemberId)
        {
            if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                GuildMemberInfo tempInfo = PlayerInfomation.Instance.Clan.MemberList[MemberId];
                PlayerInfomation.Instance.Clan.MemberList.Remove(MemberId);
               
                MenuObject.Instance.On_ClanRemoveMember(tempInfo);
            }
        }
        public void On_GuildMemberFire(long MemberId)
        {
            LogManager.Log_Debug("On_GuildMemberFire" + MemberId + "PlayerInfomation.Instance.CharacterID" + PlayerInfomation.Instance.CharacterID);
            // If the fired id is the local player, the whole clan is dropped, whatever MemberList
            // holds. Any other id is handled like a member leaving.
            if (PlayerInfomation.Instance.CharacterID == MemberId)
            {
                PlayerInfomation.Instance.Clan = null;
                MenuObject.Instance.On_ClanQuit();
            }
            else if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                GuildMemberInfo tempInfo = PlayerInfomation.Instance.Clan.MemberList[MemberId];
                PlayerInfomation.Instance.Clan.MemberList.Remove(MemberId);

                MenuObject.Instance.On_ClanRemoveMember(tempInfo);
            }
        }
        public void On_GuildNewApplicantCame(GuildApplicantInfo ApplicantData)
        {

            if (PlayerInfomation.Instance.Clan != null)
            {
                // Applicants are keyed by PlayerId and wrapped in PlayerInfo. A duplicate notice
                // overwrites the earlier entry.
                PlayerInfomation.Instance.Clan.ApplicantList[ApplicantData.PlayerId] = new PlayerInfo(ApplicantData);               
                MenuObject.Instance.On_ClanApplicant();  
            }
        }
        public void On_GuildApplicantInvalid(long ApplicantId)
        {
            LogManager.Log_Debug("On_GuildApplicantInvalid" + ApplicantId);
            if (PlayerInfomation.Instance.Clan != null)
            {
                // Removes an applicant the server marks as invalid. A missing id leaves the list
                // as it was, and the list is still redrawn.
                PlayerInfomation.Instance.Clan.ApplicantList.Remove(ApplicantId);
                MenuObject.Instance.On_ClanApplicant();  
            }
        }
        public void On_GuildJoinPassed(GuildProperty SelfGuildInfo, vectorGuildMemberInfos MemberData)
        {
            LogManager.Log_Debug("On_GuildJoinPassed");
            // Both branches build a new MyClanInfo from the snapshot without furnace info. They
            // differ only in the menu call: with an existing clan the menu gets the new data
            // through On_ClanUpdate, and without one On_ClanRequestPass runs.
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberData);
                MenuObject.Instance.On_ClanUpdate(SelfGuildInfo, MemberData);
            }
            else
            {
                string des = string.Format(StringLoc.Loc("tGuildJoinPass"), SelfGuildInfo.GuildName);
                PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberData);
                MenuObject.Instance.On_ClanRequestPass();
            }

        }
        public void On_GuildSetJoinMinLevelSucceed()
        {

        }
        public void On_GuildSetJoinMinLevelFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildSetDescriptionSucceed()
        {
            PanelManagerCtrl.HideWait();
        }
        public void On_GuildSetDescriptionFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildJoinMinLevel_Update(uint Level)
        {

        }
        public void On_GuildDescription_Update(string Desc)
        {
            // The description is handed straight to the menu. No copy is kept in Clan.
            MenuObject.Instance.On_ClanDesUpdate(Desc);
        }
        public void On_GuildDynamicResults(vectorGuildDynamicInfos Dynamic)
        {
            LogManager.Log_Debug("On_GuildDynamicResults " + Dynamic.Count);
            // The guild history list goes straight to the menu without being stored.
            MenuObject.Instance.On_RequestClanHistory(Dynamic);
        }
        /// <summary>
        /// GetDedicate is only logged, and the handler only triggers redraws. Within this file, the
        /// stored dedicate changes only through On_Guild_DedicateUpdate,
        /// On_GuildMemberBehaviorNotify and the auction bid handler.
        /// </summary>
        public void On_GuildDonationItemSucceed(int GetDedicate)
        {
            LogManager.Log_Error("On_GuildDonationItemSucceed " + GetDedicate);
            if (PlayerInfomation.Instance.Clan != null)
            {
                MenuObject.Instance.On_ClanDonateLevelUp();
                MenuObject.Instance.OnUpdateGetDedicate();
            }          
        }
        /// <summary>
        /// BagId and SlotPostion are not used. Only the error is shown.
        /// </summary>
        public void On_GuildDonationItemFailed(EServerErrorType errorIndex, int BagId, int SlotPostion)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        /// <summary>
        /// Money and GetDedicate are not stored here. The two redraws run in the reverse order from
        /// the item and gold handlers.
        /// </summary>
        public void On_GuildDonationMoneySucceed(int Money, int GetDedicate)
        {
            LogManager.Log_Error("On_GuildDonationMoneySucceed " + GetDedicate);     
            if (PlayerInfomation.Instance.Clan != null)
            { 
                MenuObject.Instance.OnUpdateGetDedicate();
                MenuObject.Instance.On_ClanDonateLevelUp();
                
            }                  
        }
        public void On_GuildDonationMoneyFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildDonationGoldSucceed(int Gold, int GetDedicate)
        {
            LogManager.Log_Error("On_GuildDonationGoldSucceed " + GetDedicate);        
            if (PlayerInfomation.Instance.Clan != null)
            {
                MenuObject.Instance.On_ClanDonateLevelUp();  
                MenuObject.Instance.OnUpdateGetDedicate(); 
            }           
        }
        public void On_GuildDonationGoldFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        /// <summary>
        /// Only closes the wait indicator. Local clan state is cleared when On_GuildTerminateNotify
        /// arrives.
        /// </summary>
        public void On_GuildTerminateSucceed()
        {
            PanelManagerCtrl.HideWait();
        }
        public void On_GuildTerminateFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            
        }
        /// <summary>
        /// Drops the clan for every member who receives this notice and returns the menu to the
        /// no-clan state.
        /// </summary>
        public void On_GuildTerminateNotify()
        {
            LogManager.Log_Debug("On_GuildTerminateNotify");            
            PlayerInfomation.Instance.Clan = null;
            MenuObject.Instance.On_ClanQuit();                  
        }
        public void On_GuildLeaveUpSucceed()
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"));
        }
        public void On_GuildLeaveUpFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildLeaveUpNotify(int GuildLevel, int CostLiveness)
        {
            // Overwrites the stored clan level. CostLiveness is not subtracted here, and liveness
            // changes arrive through the liveness notifications.
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan.Level = GuildLevel;
                MenuObject.Instance.On_ClanLevelUp(); 
            }
        }
        /// <summary>
        /// Clan liveness is stored even when the member is not in MemberList. That member's
        /// dedicate and its row redraw depend on the id being present, but the donate and liveness
        /// redraws always run while a clan exists.
        /// </summary>
        public void On_GuildMemberBehaviorNotify(long MemberId, uint MemberDedicate, uint GuildLiveness)
        {
            LogManager.Log_Debug("On_GuildMemberBehaviorNotifyMemberDedicate" + MemberDedicate + "GuildLiveness" + GuildLiveness);
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan.Liveness = GuildLiveness;
                if (PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
                {
                    PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberDedicate = MemberDedicate;
                    MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
                }   
                MenuObject.Instance.On_ClanDonateLevelUp();
                MenuObject.Instance.On_UpdateLiveness();
            }
        }
        public void On_GuildLeaderTransfeSucceed()
        {
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Clan != null)
            {
            }
        }
        public void On_GuildLeaderTransfeFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildLeaderTransfeNotify(long BeforeLeaderId, long NowLeaderId)
        {
            // Writes job value 3 for the new leader and 0 for the former leader through
            // MemberJob.Set. Both ids are read with the indexer, so both must be in MemberList.
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan.MemberList[NowLeaderId].MemberJob.Set(3);
                PlayerInfomation.Instance.Clan.MemberList[BeforeLeaderId].MemberJob.Set(0);
                // Mirrors the change into MyJob when the local player is involved. If the local
                // player is BeforeLeaderId, MyJob becomes 0, and if the local player is
                // NowLeaderId, it becomes 3.
                if (BeforeLeaderId == PlayerInfomation.Instance.CharacterID)
                {
                    PlayerInfomation.Instance.Clan.MyJob = 0;
                }
                if (NowLeaderId == PlayerInfomation.Instance.CharacterID)
                {
                    PlayerInfomation.Instance.Clan.MyJob = 3;
                }  
                MenuObject.Instance.On_ClanUpdateMemberJob();
            }
        }        
        public void On_GuildGetPveProgressSucceed(vectorGuildPveProgress DataArray, mapIntInt CompletePveMapId, int BuyGuildPveCount)
        {
            LogManager.Log_Debug("On_GuildGetPveProgressSucceed " + DataArray.Count + " CompletePveMapId" + CompletePveMapId.Count);
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Clan != null)
            {
                
                // Progress is merged per MapId, so maps missing from this reply keep their earlier
                // entries. CompletePveMapId, by contrast, is replaced as a whole.
                foreach (GuildPveProgress Progress in DataArray)
                {
                    PlayerInfomation.Instance.Clan.PVEProgress[Progress.MapId] = Progress;
                }
                PlayerInfomation.Instance.CompletePveMapId = CompletePveMapId;

                // The quest view is redrawn unless both collections hold exactly one entry. For
                // example, 3 progress entries with 1 completed map triggers a redraw, while 1 and
                // 1 does not.
                if (DataArray.Count != 1 || CompletePveMapId.Count != 1)
                {
                    MenuObject.Instance.On_ClanQuestUpdate();                        
                }
            }
        }
        public void On_GuildGetPveProgressFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildStartPveSucceed(int MapId)
        {
            LogManager.Log_Debug("On_GuildStartPveSucceed " + MapId);
            // GameType 6 and the map id are set before the scene load, so they are in place when
            // Menu_Battle starts.
            PlayerInfomation.Instance.GameType = 6;
            PlayerInfomation.Instance.MapID = MapId;
           
            UIManager.LoadScene("Menu_Battle");
        }
        public void On_GuildStartPveFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildWinPve(vectorGuildPveWinRewards Rewards)
        {
            // The rewards are only counted in the log. Nothing is stored or shown here.
            LogManager.Log_Error("On_GuildWinPve" + Rewards.Count);
        }
        public void On_GuildResetPveSucceed(int MapId, int CostLiveness)
        {
            LogManager.Log_Error("On_GuildResetPveSucceed" + CostLiveness);
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Clan != null)
            {  
                // MapId must already be in PVEProgress, because the indexer reads the entry before
                // its Progress is set to 0.
                PlayerInfomation.Instance.Clan.PVEProgress[MapId].Progress = 0;                
                MenuObject.Instance.On_ResetGuildMap(MapId);
            }
        }
        public void On_GuildResetPveFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildPveCompleteNotify(long MemberId, int MapId)
        {
            if (PlayerInfomation.Instance.Clan != null)
            {
                // Only the clan's current map id is recorded. MemberId is not used.
                PlayerInfomation.Instance.Clan.CurrentMapID = MapId;
            } 
        }
        public void On_GuildPveResetNotify(long MemberId, int MapId)
        {

        }
        public void On_GuildGetAuctionItemListSucceed(vectorGuildAuctionItems ItemArray)
        {
            LogManager.Log_Debug("On_GuildGetAuctionItemListSucceed " + ItemArray.Count);
            // The auction list is passed to the menu without being cached.
            MenuObject.Instance.On_RequestClanMarket(ItemArray);
        }
        public void On_GuildGetAuctionItemListFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildGetAuctionItemListFailed " + errorIndex.GetString());
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        /// <summary>
        /// Subtracts the bid from local dedicate straight away, before the redraw. For example,
        /// MyDedicate 500 with Price 120 becomes 380. Clan must be non-null here, since it is not
        /// checked.
        /// </summary>
        public void On_GuildAuctionPriceSucceed(long ItemId, int Price, long MemberId)
        {
            PlayerInfomation.Instance.Clan.MyDedicate -= Price;
            LogManager.Log_Debug("On_GuildAuctionPriceSucceed" + ItemId);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.OnUpdateGetDedicate(); 
        }
        public void On_GuildAuctionPriceFailed(long ItemId, EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildLivenessUpdateNotify(int NewLiveness)
        {
            LogManager.Log_Debug("On_GuildLivenessUpdateNotify" + NewLiveness);            
            // The int is cast to uint without a check, so a negative value would wrap to a very
            // large number. Clan must be loaded.
            PlayerInfomation.Instance.Clan.Liveness = (uint)NewLiveness;
            MenuObject.Instance.On_ClanLevelUp();
        }
        public void On_GuildAuctionItemNewPriceNotify(long ItemId, int NewPrice, long MemberId)
        {
            LogManager.Log_Debug("On_GuildAuctionItemNewPriceNotify" + NewPrice + "  " + ItemId);
            MenuObject.Instance.On_GuildAuctionItemNewPrice(ItemId, NewPrice, MemberId);
        }
        public void On_GuildRemoveApplicantInfo(long ObjectId)
        {
            LogManager.Log_Debug("On_GuildRemoveApplicantInfo" + ObjectId);
            if (PlayerInfomation.Instance.Clan != null)
            {
                // Removes the applicant by id and redraws. A missing id leaves the list as it was.
                PlayerInfomation.Instance.Clan.ApplicantList.Remove(ObjectId);
                MenuObject.Instance.On_ClanApplicant();
            }
        }
        public void On_GuildPveRankings_succeed(int PveMapId, vectorGuildPveRankings Rankings)
        {
            LogManager.Log_Debug("On_GuildPveRankings_succeed" + Rankings.Count);
            PanelManagerCtrl.HideWait();
            // The rankings go to the menu together with the map id they belong to.
            MenuObject.Instance.On_ClanPveLeaderBoardRequestOk(PveMapId, Rankings);
        }
        public void On_GuildPveRankings_failed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_GuildPveMapDataUpdate(int PveMapId, int AttackCount, long Progress)
        {
            LogManager.Log_Error("On_GuildPveMapDataUpdatePveMapId:" + PveMapId + "AttackCount" + AttackCount + "Progress" + Progress);
            // Only maps already present in PVEProgress are updated, but the menu is told about
            // every PveMapId it receives. Clan itself is not null-checked.
            if (PlayerInfomation.Instance.Clan.PVEProgress.ContainsKey(PveMapId))
            {
                PlayerInfomation.Instance.Clan.PVEProgress[PveMapId].Progress = Progress;
                PlayerInfomation.Instance.Clan.PVEProgress[PveMapId].AttackCount = AttackCount;
            }   
            MenuObject.Instance.On_GuildPveMapDataUpdate(PveMapId);
        }
        public void On_GuildPveOverPrize(int Dedicate)
        {     
            LogManager.Log_Error("On_GuildPveOverPrize" + Dedicate);
            // The prize value is passed on for display only. The stored dedicate is not changed
            // here.
            MenuObject.Instance.On_GuildPveOverPrize(Dedicate);
        }
        public void On_GuildAuctionGetItemCount_succeed(int Count)
        {
            PanelManagerCtrl.HideWait();
            // The item count is handed to the menu without being stored.
            MenuObject.Instance.On_GuildAuctionGetItemCount(Count);  
        }
       
        public void On_GuildAuctionGetItemCount_failed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            // A failure only closes the wait indicator and logs. No popup is shown.
            LogManager.Log_Debug("On_GuildAuctionGetItemCount_failed");
        }
        public void On_Guild_SendMailToAll_succeed()
        {
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Guild_SendMailToAll_succeed();
        }
        public void On_Guild_SendMailToAll_failed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_Guild_BuyPveFightCount_succeed(int HasBuyCount)
        {
        }
        public void On_Guild_BuyPveFightCount_failed(EServerErrorType errorIndex)
        {
           
        }
        public void On_Guild_DedicateUpdate(long NewValue)
        {
            LogManager.Log_Debug("On_Guild_DedicateUpdate:" + NewValue);
            // Overwrites dedicate with the server value, truncated from long to int, so this
            // corrects any local deduction made by the bid handler.
            PlayerInfomation.Instance.Clan.MyDedicate = (int)NewValue;
            MenuObject.Instance.OnUpdateGetDedicate(); 
        }
        public void On_Guild_LivenessUpdate(long NewValue)
        {
            // The value is cast from long to uint. The dedicate redraw is used to refresh the
            // view.
            PlayerInfomation.Instance.Clan.Liveness = (uint)NewValue;
            MenuObject.Instance.OnUpdateGetDedicate(); 
        }
        /// <summary>
        /// The reset result is always shown as a popup, whatever the code, including success.
        /// </summary>
        public void On_ResetExpeditionResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format( "On_ResetExpeditionResult:{0}",EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }
        /// <summary>
        /// The raw result is passed to the menu, which decides how to react to success or failure.
        /// </summary>
        public void On_AcceptExpeditionResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format( "On_AcceptExpeditionResult:{0}",EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_AcceptExpeditionResult(result);
        }
        public void On_SubmitExpeditionResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format( "On_SubmitExpeditionResult:{0}",result.Get()));
            PanelManagerCtrl.HideWait();
            // A result of 0 is treated as success and takes the menu path. Any other value shows
            // the localized error.
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_SubmitExpeditionOk();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }
        public void On_CancelExpeditionResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format( "On_CancelExpeditionResult:{0}",result.Get()));
            PanelManagerCtrl.HideWait();
            // Both branches show the same localized popup, so success and failure reach the user
            // the same way.
            if (result.Get() == 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }
        /// <summary>
        /// Replaces both expedition structures as a whole. On_UpdateExpeditionData later changes
        /// single entries only after this data has arrived.
        /// </summary>
        public void On_SendExpeditionData(MapExpeditionReset expeditionData,SExpeditionTaskDB expeditionTaskData)
        {
            LogManager.Log_Debug("On_SendExpeditionData,expeditionTaskData count:"+expeditionTaskData.taskMap.Count);
            PlayerInfomation.Instance.ExpeditionData = expeditionData;
            PlayerInfomation.Instance.ExpeditionTaskData = expeditionTaskData;
        }
        public void On_UpdateExpeditionData(SExpeditionReset expeditionData)
        {
            LogManager.Log_Debug("On_UpdateExpeditionData");
            // If no full expedition data has been received yet, the update is dropped and the menu
            // is not told.
            if (PlayerInfomation.Instance.ExpeditionData != null)
            {
                // Entries are keyed by star: an existing star is overwritten, and a new star is
                // added. This avoids the exception Add would raise on a duplicate key.
                if (PlayerInfomation.Instance.ExpeditionData.ContainsKey(expeditionData.star))
                {
                    PlayerInfomation.Instance.ExpeditionData[expeditionData.star] = expeditionData;
                }
                else
                {
                    PlayerInfomation.Instance.ExpeditionData.Add(expeditionData.star,expeditionData);
                }
                MenuObject.Instance.On_UpdateExpeditionData(expeditionData);
            }
        }
    }
}
