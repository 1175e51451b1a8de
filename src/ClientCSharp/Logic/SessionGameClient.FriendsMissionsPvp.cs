/*
 * Handles parsed server replies and server pushes for shops, friends, daily missions and PVP on
 * the client, turning each one into writes to the PlayerInfomation singleton and refresh calls on
 * the MenuObject singleton. Reply handlers usually close the wait indicator first. They then
 * branch on the EServerErrorType code: success writes state and refreshes the menu, coin or gold
 * shortfalls go to dedicated MenuObject prompts, and other codes become a localized popup,
 * sometimes with a UI sound. Player state is written before the matching menu callback is called,
 * so the menu reads the new values. Pushes and bulk lists merge into dictionaries keyed by account
 * or report id, and Panel_PVPHome.m_SendIntoRommFlag is shared PVP room state: set when a room is
 * created and cleared when quitting or when matchmaking ends.
 */
using System;

namespace ClientCSharp.Logic
{
    /// <summary>
    /// 客户端有关战场的核心逻辑处理类，一般为从网络包解析后在此处理
    /// 
    /// 也需要保证一定不能出现一个Send开头的函数
    /// 所有的网络底层发送消息都由 ProtocolGame_SendRequest类调用发送
    /// 接口实现类中，回调函数（虚函数实现），严格处理网包解析
    /// 逻辑代码写到cs文件，处理逻辑相应后续事件
    /// </summary>
    internal partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
		/// <summary>
		/// 刷新PVP商店结果
		/// </summary>
		/// <param name="reason"></param>
		/// <param name="shoplist"></param>
		public void On_RefreshPvpShopResult(EServerErrorType reason, vectorInt shoplist, int pvpMoney, ulong state, int refreshGold, ulong freshTime)
		{
			// The wait indicator is closed before branching, so it is dismissed on every outcome
			// below, including the coin and gold shortfall paths that show no popup.
			LogManager.Log_Debug(string.Format("On_RefreshPvpShopResult"));
			PanelManagerCtrl.HideWait();
			// Success shows the localized text for the success code, passes the new list to the
			// PVP shop view and plays the success sound. Both ulong arguments are narrowed for the
			// menu, state to int and freshTime to long; in an unchecked context a state above
			// int.MaxValue keeps only its low 32 bits.
			if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)
			{
				PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
				//界面刷新
				MenuObject.Instance.On_RequestPVPShop(shoplist, pvpMoney, (int)state, refreshGold, (long)freshTime);
                SoundManager.Instance.uiSounds.Play("UI_Success",SoundManager.Instance.gameObject);
			}
			else if (reason.Get() == (int)EServerErrorType.EST_ERR_COIN_NOT_ENOUGH)//金币不足
            {
                // Coin and gold shortfalls get no popup or sound here; the menu's own prompts are
                // used for them instead of the generic error text.
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (reason.Get() == (int)EServerErrorType.EST_ERR_GOLD_NOT_ENOUGH)//钻石不足
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
			{
				// Any other code is shown as its localized text together with the failure sound.
				PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                SoundManager.Instance.uiSounds.Play("UI_Failure", SoundManager.Instance.gameObject);//失败
			}
            
        }

        // BOSS战商店
        public void On_BossShopResult(EServerErrorType reason, vectorInt shoplist, int state, int refreshGold, ulong freshTime)
        {
            LogManager.Log_Debug("On_BossShopResult" + EServerErrorTypeLoc.GetLocalizedString(reason) + "shoplist:" + shoplist.Count + ":refreshGold" + refreshGold + "freshTime:" + freshTime);
            PanelManagerCtrl.HideWait();
            // Unlike the PVP refresh, success here shows no popup and plays no sound, and the list
            // goes to the generic On_ShopUpdate tagged ShopType.BOSS. state already arrives as an
            // int; only freshTime is narrowed from ulong to long.
            if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)
            {
                //界面刷新
                MenuObject.Instance.On_ShopUpdate(ShopType.BOSS, shoplist, state, refreshGold, (long)freshTime);
            }
            else if (reason.Get() == (int)EServerErrorType.EST_ERR_COIN_NOT_ENOUGH)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (reason.Get() == (int)EServerErrorType.EST_ERR_GOLD_NOT_ENOUGH)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                // Other failures show only the localized popup, with no failure sound.
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        // 能量晶石
        public void On_UpdateEnergyStone(int energyStone)
        {
            LogManager.Log_Debug("On_UpdateEnergyStone");
            // The pushed amount replaces BossMoney outright rather than being added to it, then
            // the menu is asked to redraw the boss currency.
            PlayerInfomation.Instance.BossMoney = energyStone;
            MenuObject.Instance.On_BossMoneyUpdate();
        }

        // 荣耀商店/刷新/解锁
        public void On_RequestLostShopResult(vectorInt shoplist, int honor, ulong state, int refreshGold, int unlock, ulong freshTime)
        {
            // This reply carries no error code, so honor and the list are applied unconditionally;
            // the unlock argument is received but not passed on to the menu.
            LogManager.Log_Debug(string.Format("On_RequestLostShopResult:{0}  honor:{1}  state:{2}  refreshGold:{3}   freshTime:{4}", shoplist.Count, honor, state, refreshGold, freshTime));
            PanelManagerCtrl.HideWait();
            // 刷新荣誉
            PlayerInfomation.Instance.LostIslandMoney = honor;
            // 显示列表
            MenuObject.Instance.On_RequestLostShop(ShopType.LostIsland, shoplist, (int)state, refreshGold, (long)freshTime);
        }

        public void On_BuyLostShopItemResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_BuyLostShopItemResult"));
            PanelManagerCtrl.HideWait();

            // The localized result is shown for every outcome, success included, before the branch
            // below picks the success or failure sound.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));

            // 刷新物件信息
            if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)
            {
                // 界面刷新
                MenuObject.Instance.On_BuyLostIslandShopItem();

                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else
            {
                SoundManager.Instance.uiSounds.Play("UI_Failure", SoundManager.Instance.gameObject);
            }
        }



        // not used in client
        public void On_UnlockLostShopResult(EServerErrorType reason, int ID)
        {
        }

        //刷新荣誉商店
        public void On_RefreshLostShopResult(EServerErrorType reason, vectorInt shoplist, int honor, ulong state, int refreshGold, int unlock, ulong freshTime)
        {
            LogManager.Log_Debug(string.Format("On_RefreshLostShopResult"));
            PanelManagerCtrl.HideWait();
            // Honor is written only on success here, whereas the plain list reply writes it every
            // time; unlock is again not forwarded, and the shortfall codes reuse the same menu
            // prompts as the other shops.
            if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)
            {
                // 刷新荣誉
                PlayerInfomation.Instance.LostIslandMoney = honor;

                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                //界面刷新
                MenuObject.Instance.On_RequestLostShop(ShopType.LostIsland, shoplist, (int)state, refreshGold, (long)freshTime);
                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else if (reason.Get() == (int)EServerErrorType.EST_ERR_COIN_NOT_ENOUGH)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (reason.Get() == (int)EServerErrorType.EST_ERR_GOLD_NOT_ENOUGH)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                SoundManager.Instance.uiSounds.Play("UI_Failure", SoundManager.Instance.gameObject);
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        // 荣誉更改
        public void On_updateHonor(int money)
        {
            LogManager.Log_Debug(string.Format("On_updateHonor"));
            // The pushed value replaces the honor balance and the menu redraws it; the same field
            // is also set by both lost-island shop list replies.
            PlayerInfomation.Instance.LostIslandMoney = money;
            MenuObject.Instance.On_UpdateLostIslandMoney();
        }

        public void On_GetRelationDataResult(SRelationInfo relationData)
        {
            // The snapshot is merged, not substituted: entries already stored but absent from this
            // packet stay in FriendDict and FriendApplicantDict.
            LogManager.Log_Debug(string.Format("On_GetRelationDataResult {0},beApplyMap:{1}", relationData.friendMap.Count, relationData.beApplyMap.Count));
            //好友列表
            foreach (var pair in relationData.friendMap)
            {
                // 好友字典
                if (PlayerInfomation.Instance.FriendDict.ContainsKey(pair.Key))
                {
                    // An existing key is given a new PlayerInfo built from the packet rather than
                    // being updated field by field, so values set locally on the previous object,
                    // such as Cooldown or recvValue, are not carried over unless the PlayerInfo
                    // constructor fills them from the packet.
                    PlayerInfomation.Instance.FriendDict[pair.Key] = new PlayerInfo(pair.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendDict.Add(pair.Key, new PlayerInfo(pair.Value));
                }
            }

            // 申请列表
            foreach (var pair in relationData.beApplyMap)
            {
                // 好友申请
                if (PlayerInfomation.Instance.FriendApplicantDict.ContainsKey(pair.Key))
                {
                    // Received applications are merged with the same insert-or-replace step, keyed
                    // by the applicant's account.
                    PlayerInfomation.Instance.FriendApplicantDict[pair.Key] = new PlayerInfo(pair.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendApplicantDict.Add(pair.Key, new PlayerInfo(pair.Value));
                }
            }
            // The friend cap is set only here and in On_UpdateFriendMaxNum; the partial list
            // handlers leave it alone. Menu initialisation runs once, after both dictionaries and
            // the cap are filled.
            PlayerInfomation.Instance.FriendMaxNum = relationData.friendMaxNum;
            MenuObject.Instance.InitFriendRelationData();
        }

        public void On_SendFriendList(mapFriendInfos friendMap)
        {
            LogManager.Log_Debug(string.Format("On_SendFriendList {0}", friendMap.Count));
            // Same insert-or-replace merge as the friend half of On_GetRelationDataResult,
            // followed by the same menu initialisation; applicants and the friend cap are not
            // touched.
            foreach (var pair in friendMap)
            {
                // 好友字典
                if (PlayerInfomation.Instance.FriendDict.ContainsKey(pair.Key))
                {
                    PlayerInfomation.Instance.FriendDict[pair.Key] = new PlayerInfo(pair.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendDict.Add(pair.Key, new PlayerInfo(pair.Value));
                }
            }
            MenuObject.Instance.InitFriendRelationData();
        }

        /// <summary>
        /// Applications this player sent are not kept on the client; only received ones are stored,
        /// by On_SendFriendBeApplyList, On_GetRelationDataResult and On_NewFriendApplyNotify.
        /// </summary>
        public void On_SendFriendApllyList(mapFriendApplyInfos friendApplyMap)
        {
        }

        public void On_SendFriendBeApplyList(mapFriendApplyInfos friendBeApplyMap)
        {
            LogManager.Log_Debug(string.Format("On_SendFriendBeApplyList {0}", friendBeApplyMap.Count));
            // Merges received applications into FriendApplicantDict; an empty map leaves the
            // dictionary as it was but still reinitialises the menu.
            foreach (var pair in friendBeApplyMap)
            {
                // 好友申请
                if (PlayerInfomation.Instance.FriendApplicantDict.ContainsKey(pair.Key))
                {
                    PlayerInfomation.Instance.FriendApplicantDict[pair.Key] = new PlayerInfo(pair.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendApplicantDict.Add(pair.Key, new PlayerInfo(pair.Value));
                }
            }
            MenuObject.Instance.InitFriendRelationData();
        }

        public void On_ApplyFriendResult(SFriendApplyInfo applyInfo, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_ApplyFriendResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            // A code of 0 is treated as success: a fixed localized confirmation is shown instead
            // of the server text, and an add_friend event is posted through ChargeManager. The
            // applyInfo argument is not read.
            if (result.Get() == 0)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tSendFriendRequest"));
                //打点add_friend
				ChargeManager.Instance.PostMessage("add_friend");
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            // On_FriendOperate is called after either branch, so the menu is notified of success
            // and failure alike.
            MenuObject.Instance.On_FriendOperate();
        }

        public void On_AcceptFriendResult(EServerErrorType result, SFriendInfo friendInfo)
        {
            LogManager.Log_Error(string.Format("On_AcceptFriendResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            // The localized result is shown on every outcome, before the success branch moves the
            // account between dictionaries.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == 0)
            {
                // 删除申请列表
                PlayerInfomation.Instance.FriendApplicantDict.Remove(friendInfo.account);
                // Removing the applicant and then calling Add, not the check-then-assign used by
                // the bulk handlers, moves the account from FriendApplicantDict to FriendDict;
                // this step relies on the account not already being in FriendDict.
                MenuObject.Instance.On_RemoveApplicant(friendInfo.account);
                // 添加好友列表
                PlayerInfomation.Instance.FriendDict.Add(friendInfo.account, new PlayerInfo(friendInfo));
                MenuObject.Instance.On_AddFriend(friendInfo.account);
            }
            MenuObject.Instance.On_FriendOperate();
        }
        /// <summary>
        /// 拒绝好友申请结果
        /// </summary>
        /// <param name="account"></param>
        /// <param name="result"></param>
        public void On_RefuseFriendResult(string account, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_RefuseFriendResult {0}:charID:{1}", result.GetString(), account));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            // A refusal only drops the applicant entry and its row; nothing is added to
            // FriendDict, and On_FriendOperate follows on both outcomes.
            if (result.Get() == 0)
            {
                // 删除申请列表
                PlayerInfomation.Instance.FriendApplicantDict.Remove(account);
                MenuObject.Instance.On_RemoveApplicant(account);
            }
            MenuObject.Instance.On_FriendOperate();
        }
        /// <summary>
        /// 删除好友返回
        /// </summary>
        /// <param name="account"></param>
        /// <param name="result"></param>
        public void On_DeleteFriendResult(string account, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_DeleteFriendResult {0},account{1}", result.GetString(), account));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == 0)
            {
                // On success the friend is dropped locally and the menu is told which account to
                // remove; a failure leaves FriendDict unchanged.
                PlayerInfomation.Instance.FriendDict.Remove(account);
                MenuObject.Instance.On_RemoveFriend(account);
            }
            MenuObject.Instance.On_FriendOperate();
        }
        /// <summary>
        /// 删除好友 通知
        /// </summary>
        /// <param name="account"></param>
        public void On_DeleteFriendNotify(string account)
        {
            LogManager.Log_Debug(string.Format("On_DeleteFriendNotify account：{0}", account));
            // This is a server push, so no wait indicator is closed and no popup is shown; the
            // account is removed without a presence check and the same two menu calls as a
            // successful delete follow.
            PlayerInfomation.Instance.FriendDict.Remove(account);
            MenuObject.Instance.On_RemoveFriend(account);
            MenuObject.Instance.On_FriendOperate();
        }
        /// <summary>
        /// 添加好友通知
        /// </summary>
        public void On_AddFriendNotify(SFriendInfo friendInfo)
        {
            LogManager.Log_Debug(string.Format("On_AddFriendNotify Account{0}", friendInfo.nickname));
            // Uses Add like On_AcceptFriendResult, so it relies on the account not already being a
            // friend; here On_FriendOperate is called before On_AddFriend, the reverse of the
            // accept order.
            PlayerInfomation.Instance.FriendDict.Add(friendInfo.account, new PlayerInfo(friendInfo));
            MenuObject.Instance.On_FriendOperate();
            MenuObject.Instance.On_AddFriend(friendInfo.account);
        }
        
        public void On_DeleteFriendAppyNotify(string account)
        {
        }

        public void On_NewFriendApplyNotify(SFriendApplyInfo applyInfo)
        {
            LogManager.Log_Debug(string.Format("On_NewFriendApplyNotify {0}", applyInfo.nickname));
            // Add relies on no pending application from this account being stored yet; no
            // per-account menu call is made, only On_FriendOperate.
            PlayerInfomation.Instance.FriendApplicantDict.Add(applyInfo.account, new PlayerInfo(applyInfo));
            MenuObject.Instance.On_FriendOperate();
        }
        /// <summary>
        /// 好友在线、离线
        /// </summary>
        /// <param name="account"></param>
        /// <param name="isOnline"></param>
        public void On_FriendOnlineNotify(string account, bool isOnline)
        { 
        }
        /// <summary>
        /// 好友数量上限改变
        /// </summary>
        /// <param name="num"></param>
        public void On_UpdateFriendMaxNum(int num)
        {
            LogManager.Log_Debug(string.Format("On_IncreaseFriendMaxNumResult {0}", num));
            // Only the cap is stored, with no menu callback; On_NewCandidateFriend compares the
            // friend count against it.
            PlayerInfomation.Instance.FriendMaxNum = num;
        }

        public void On_GetRandFriendListResult(mapFriendApplyInfos friendMap)
        {
            LogManager.Log_Debug(string.Format("On_GetRandFriendListResult {0}", friendMap.Count));
            // Builds a list that is handed to the menu and not stored in PlayerInfomation; its
            // order follows the map's enumeration, and an empty map still produces a call with an
            // empty list.
            System.Collections.Generic.List<PlayerInfo> list = new System.Collections.Generic.List<PlayerInfo>();
            // 好友字典
            foreach (var pair in friendMap)
            {
                list.Add(new PlayerInfo(pair.Value));
            }
            MenuObject.Instance.On_GetRandomFriendList(list);
        }

        public void On_ClearOneDayDataNotify()
        { 
        }

        public void On_NewCandidateFriend(SFriendApplyInfo friendInfo)
        {
            LogManager.Log_Debug(string.Format("On_NewCandidateFriend {0}", friendInfo.nickname));
            // A candidate is kept only while there is room: with FriendMaxNum 50 and 50 friends
            // stored, 50 < 50 is false and the push is dropped. Each accepted candidate overwrites
            // the previous NewFriend.
            if (PlayerInfomation.Instance.FriendDict.Count < PlayerInfomation.Instance.FriendMaxNum)
            {
                PlayerInfomation.Instance.NewFriend = new PlayerInfo(friendInfo);
                MenuObject.Instance.On_FriendOperate();
            }
        }

        public void On_GetCharInfoByNicknameResult(SFriendApplyInfo charInfo, EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            // A code of 0 means the character was found; it is wrapped in a one-element list and
            // sent through the same menu entry as the random candidate list. Failures show the
            // localized popup.
            if (result.Get() == 0)
            {
                System.Collections.Generic.List<PlayerInfo> list = new System.Collections.Generic.List<PlayerInfo>();
                list.Add(new PlayerInfo(charInfo));
                MenuObject.Instance.On_GetRandomFriendList(list);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        public void On_UpdateFriendCardUsedTime(string friendAccount, long cardUsedTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdateFriendCardUsedTime {0} {1}", friendAccount, cardUsedTime));
            // Cooldown is written only for an account already in FriendDict; an unknown account is
            // skipped, but On_FriendOperate still runs.
            if(PlayerInfomation.Instance.FriendDict.ContainsKey(friendAccount))
            {
                PlayerInfomation.Instance.FriendDict[friendAccount].Cooldown = cardUsedTime;
                MenuObject.Instance.On_FriendCooldownUpdate(friendAccount);
            }
            MenuObject.Instance.On_FriendOperate();
        }

        public void On_SkipFriendCardCooldownResult(string friendAccount, EServerErrorType result, long cardUsedTime)
        {
            LogManager.Log_Debug(string.Format("On_SkipFriendCardCooldownResult {0} {1}", friendAccount, cardUsedTime));
            PanelManagerCtrl.HideWait();
            // On success the new card time is applied as in On_UpdateFriendCardUsedTime, but
            // without the On_FriendOperate call; success shows no popup, and an unknown account is
            // silently skipped.
            if (result.Get() == 0)
            {
                if (PlayerInfomation.Instance.FriendDict.ContainsKey(friendAccount))
                {
                    PlayerInfomation.Instance.FriendDict[friendAccount].Cooldown = cardUsedTime;
                    MenuObject.Instance.On_FriendCooldownUpdate(friendAccount);
                }
            }
            else if (result.Get() == (int)EServerErrorType.EST_ERR_COIN_NOT_ENOUGH)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (result.Get() == (int)EServerErrorType.EST_ERR_GOLD_NOT_ENOUGH)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

		public void On_GiveEnergyResult(string account, int energy, long curTime, EServerErrorType result)
		{
		}

		public void On_GetEnergyResult(string account, EServerErrorType result)
		{
		}

		public void On_UpdateFriendEnergyData(string account, long sendTime, long sendEnergy, long getTime, long getEnergy)
		{
			// The energy the friend sent that waits to be taken, and until when (FriendInfoItem's gift mark, "get all").
			if (PlayerInfomation.Instance.FriendDict.ContainsKey(account))
			{
				// Only the receive pair is stored; sendTime and sendEnergy are not kept. getEnergy
				// is narrowed from long to int, and an account not in FriendDict gets no menu
				// refresh.
				PlayerInfomation.Instance.FriendDict[account].recvValue = (int)getEnergy;
				PlayerInfomation.Instance.FriendDict[account].recvTime = getTime;
				MenuObject.Instance.On_UpdateFriend();
			}
		}

        public void On_taskCompleteNTF(int MisssionID, int taskID, int exp, int coin, int gold, int hope)
        { 
        }

        public void On_MissionCompleteNTF(int MisssionID, int exp, int coin, int gold, int hope)
        { }

        public void On_MissionListAck(vectorSAcceptMissionRelate SAcceptMissionRelateVec)
        {
            // Each mission's track is upserted by missionTrack.missionId; missions absent from the
            // list keep their stored track, and the menu gets one refresh after the loop, even for
            // an empty list.
            foreach (SAcceptMissionRelate missioninfo in SAcceptMissionRelateVec)
            {
                if (PlayerInfomation.Instance.DailyMissionInfo.ContainsKey(missioninfo.missionTrack.missionId))
                {
                    PlayerInfomation.Instance.DailyMissionInfo[missioninfo.missionTrack.missionId] = missioninfo.missionTrack;
                }
                else
                {
                    PlayerInfomation.Instance.DailyMissionInfo.Add(missioninfo.missionTrack.missionId, missioninfo.missionTrack);
                }
            }
            MenuObject.Instance.On_SendMissionList();
        }

        public void On_MissionFailedNTF(int MisssionID, EServerErrorType reason)
        { }

        public void On_CommitMissionAck(int missionID, EServerErrorType reason)
        {
            LogManager.Log_Debug("On_CommitMissionAck:" + reason.GetString() + " missionID:" + missionID);
            PanelManagerCtrl.HideWait();
            // Sounds on this path go through UISoundManager.instance rather than SoundManager;
            // success hands the mission id to the menu, and other codes show the popup with the
            // failure sound.
            if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)
            {
                MenuObject.Instance.On_CommitMission(missionID);
                UISoundManager.instance.Play("UI_Success");
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                UISoundManager.instance.Play("UI_Failure");
            }
        }

        public void On_UpdateDailyMissionInfo(SDailyMissionTrackInfo missionTrackInfo)
        {
            LogManager.Log_Debug("missionTrackInfo.missionId" + missionTrackInfo.missionId + "missionTrackInfo.nowCount" + missionTrackInfo.nowCount);
            // A single-mission push with the same upsert as On_MissionListAck; the menu receives
            // the track itself rather than only a refresh request.
            if (PlayerInfomation.Instance.DailyMissionInfo.ContainsKey(missionTrackInfo.missionId))
            {
                PlayerInfomation.Instance.DailyMissionInfo[missionTrackInfo.missionId] = missionTrackInfo;
            }
            else
            {
                PlayerInfomation.Instance.DailyMissionInfo.Add(missionTrackInfo.missionId, missionTrackInfo);
            }
            MenuObject.Instance.On_MissionUpdate(missionTrackInfo);
        }

        // PVP相关
        //请求服务器创建PVP房间
        public void On_CreatePvPGameResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_CreatePvPGameResult, reason:{0}", reason.GetString()));
            PanelManagerCtrl.HideWait();

            // Success raises Panel_PVPHome.m_SendIntoRommFlag before the menu opens the room; the
            // quit and matchmaking handlers below clear it.
            if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)//成功
            {
                Panel_PVPHome.m_SendIntoRommFlag = true;
                MenuObject.Instance.On_CreatePVPRoom();
            }
            else if (reason.Get() == (int)EServerErrorType.EST_ERR_PVP_ATTACK_REPORT_TOO_MUCH)//pvp战报数量太多
            {
                // Too many stored attack reports gets its own menu prompt instead of the generic
                // popup.
                MenuObject.Instance.On_PVPShowPopUp();
            }
            else//创建房间失败
            {
                LogManager.Log_Debug(string.Format("On_CreatePvPGameResult {0}", reason.GetString()));
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        //请求服务器开始PVP
        public void On_StartPvPGameResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_StartPvPGameResult, reason:{0}", reason.GetString()));
            PanelManagerCtrl.HideWait();

            if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)//成功
            {
                // The battle type and a MapID of -1 are written before the scene load is
                // requested; the replay handler loads the same scene with its own MapID values.
                PlayerInfomation.Instance.GameType = (int)BattleType.PVP;
                PlayerInfomation.Instance.MapID = -1;
                UIManager.LoadScene("Menu_Battle");
            }
            else//开始失败
            {
                LogManager.Log_Debug(string.Format("On_StartPvPGameResult {0}", reason.GetString()));
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        //请求服务器离开队伍
        public void On_QuitPvPGameResult(EServerErrorType reason)
        {
            // The room flag is cleared whatever the reason code; no wait indicator is closed and
            // no popup is shown.
            Panel_PVPHome.m_SendIntoRommFlag = false;
            LogManager.Log_Error(string.Format("On_QuitPvPGameResult {0}", reason.GetString()));
        }

        //请求匹配到对手成功
        public void On_RequestPvPOpponentOK(vectoPvPOpponentInfos infoVec)
        {
            Panel_PVPHome.m_SendIntoRommFlag = false;
            LogManager.Log_Debug(string.Format("On_RequestPvPOpponentOK {0}", infoVec.Count));
            PanelManagerCtrl.HideWait();

            // Previous opponents are cleared and the new ones keyed by position from 0, in the
            // order received: three opponents give keys 0, 1 and 2.
            PlayerInfomation.Instance.PvPOpponentInfos.Clear();
			int index = 0;
            foreach (var info in infoVec)
            {
                PlayerInfomation.Instance.PvPOpponentInfos.Add(index, new PlayerInfo(info));
                index++;
            }

            MenuObject.Instance.On_FindOpponent();
        }

        public void On_RequestPvPOpponentFailed(EServerErrorType reason)
        {
            Panel_PVPHome.m_SendIntoRommFlag = false;
            LogManager.Log_Error(string.Format("On_RequestPvPOpponentFailed {0}", EServerErrorTypeLoc.GetLocalizedString(reason)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            // After the popup, a QuitPvPGame request is sent to leave the room; its reply reaches
            // On_QuitPvPGameResult, which clears the flag again. The menu hears of the failure
            // only after the request is sent.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitPvPGame());
            MenuObject.Instance.On_RequestPvPOpponentFailed();
        }

        public void On_SetPvPAttackCardOK(bool flg, vectorPvPAttackCard cardList, vectorSPvPFriendCard friendcardList)
        {
            // The returned card lists are not applied to any local state; only the success is
            // logged.
            LogManager.Log_Debug("On_SetPvPAttackCardOK,");
        }

        public void On_SetPvPAttackCardFailed(bool flg, EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_SetPvPAttackCardFailed: {0}", EServerErrorTypeLoc.GetLocalizedString(reason)));
            // The failure is only shown as a popup; no wait indicator is closed here.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }

        public void On_DelAttackBattlefieldReport(long ID)
        {
            LogManager.Log_Error(string.Format("On_DelAttackBattlefieldReport: {0}", ID));
            // The id is looked up in the non-mine dictionary first, then in the mine one; only the
            // dictionary it was removed from is refreshed, and an id in neither is ignored.
            if (PlayerInfomation.Instance.AttackReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.AttackReport.Remove(ID);
                MenuObject.Instance.On_AttackBattleReportUpdate();
            }
            else if (PlayerInfomation.Instance.MineAttackReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.MineAttackReport.Remove(ID);
                MenuObject.Instance.On_MineAttackBattleReportUpdate();
            }
        }

        public void On_UpdateAttackBattlefieldReport(SBattlefieldReport report)
        {
            LogManager.Log_Debug(string.Format("On_UpdateAttackBattlefieldReport: {0}", report.isMine));
            // isMine selects the dictionary and the new-report notice; the refresh for that
            // dictionary runs for both new and replaced ids.
            if (!report.isMine)
            {
                if (!PlayerInfomation.Instance.AttackReport.ContainsKey(report.id))
                {
                    LogManager.Log_Debug("Add Attack Battle");
                    PlayerInfomation.Instance.AttackReport.Add(report.id, report);
                    MenuObject.Instance.On_NewAttackBattleReport(report.id);
                }
                else
                {
                    LogManager.Log_Debug("Update Attack Battle");
                    PlayerInfomation.Instance.AttackReport[report.id] = report;
                }
                MenuObject.Instance.On_AttackBattleReportUpdate();
            }
            else
            {
                if (!PlayerInfomation.Instance.MineAttackReport.ContainsKey(report.id))
                {
                    LogManager.Log_Debug("Add Mine Attack Mine Battle");
                    PlayerInfomation.Instance.MineAttackReport.Add(report.id, report);
                    MenuObject.Instance.On_NewMineAttackBattleReport(report.id);
                }
                else
                {
                    LogManager.Log_Debug("Update Mine Attack Battle");
                    PlayerInfomation.Instance.MineAttackReport[report.id] = report;
                }
                MenuObject.Instance.On_MineAttackBattleReportUpdate();
            }
        }

        public void On_UpdateAttackBattlefieldReportList(vectorBattlefieldReports reportlist)
        {
            LogManager.Log_Debug(string.Format("On_UpdateAttackBattlefieldReportList: {0}", reportlist.Count));
            // Bulk load: every report is upserted into the dictionary chosen by isMine without any
            // new-report notices, then both attack views are refreshed once, even if the list was
            // empty or held only one kind.
            foreach (var report in reportlist)
            {
                if (!report.isMine)
                {
                    if (PlayerInfomation.Instance.AttackReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.AttackReport[report.id] = report;
                    }
                    else
                    {
                        PlayerInfomation.Instance.AttackReport.Add(report.id, report);
                    }
                }
                else
                {
                    if (PlayerInfomation.Instance.MineAttackReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.MineAttackReport[report.id] = report;
                    }
                    else
                    {
                        PlayerInfomation.Instance.MineAttackReport.Add(report.id, report);
                    }
                }
            }
            MenuObject.Instance.On_AttackBattleReportUpdate();
            MenuObject.Instance.On_MineAttackBattleReportUpdate();
        }

        public void On_DelDefenceBattlefieldReport(long ID)
        {
            LogManager.Log_Error(string.Format("On_DelDefenceBattlefieldReport: {0}", ID));
            // Same two-step lookup as On_DelAttackBattlefieldReport, applied to DefenceReport and
            // then MineDefenceReport.
            if (PlayerInfomation.Instance.DefenceReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.DefenceReport.Remove(ID);
                MenuObject.Instance.On_DefenceBattleReportUpdate();
            }
            else if (PlayerInfomation.Instance.MineDefenceReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.MineDefenceReport.Remove(ID);
                MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            }
        }

        public void On_UpdateDefenceBattlefieldReport(SBattlefieldReport report)
        {
            LogManager.Log_Error(string.Format("On_UpdateDefenceBattlefieldReport::" + report.isMine));
            if (!report.isMine)
            {
                // An id that is already stored has its report replaced. Only a new id raises the
                // new-report notice; the refresh runs either way.
                if (!PlayerInfomation.Instance.DefenceReport.ContainsKey(report.id))
                {
                    PlayerInfomation.Instance.DefenceReport.Add(report.id, report);
                    MenuObject.Instance.On_NewAttackBattleReport(report.id);
                }
                else
                {
                    PlayerInfomation.Instance.DefenceReport[report.id] = report;
                }
                MenuObject.Instance.On_DefenceBattleReportUpdate();
            }
            else
            {
                // Mine defence reports go to MineDefenceReport; a new id calls
                // On_NewMineAttackBattleReport, the same notice the mine attack path uses.
                if (!PlayerInfomation.Instance.MineDefenceReport.ContainsKey(report.id))
                {
                    PlayerInfomation.Instance.MineDefenceReport.Add(report.id, report);
                    MenuObject.Instance.On_NewMineAttackBattleReport(report.id);
                }
                else
                {
                    PlayerInfomation.Instance.MineDefenceReport[report.id] = report;
                }
                MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            }
        }

        public void On_UpdateDefenceBattlefieldReportList(vectorBattlefieldReports reportlist)
        {
            LogManager.Log_Debug(string.Format("On_UpdateDefenceBattlefieldReportList:"));
            // Same bulk upsert as the attack list, over DefenceReport and MineDefenceReport; here
            // the mine view is refreshed before the other one.
            foreach (var report in reportlist)
            {
                if (!report.isMine)
                {
                    if (PlayerInfomation.Instance.DefenceReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.DefenceReport[report.id] = report;
                    }
                    else
                    {
                        PlayerInfomation.Instance.DefenceReport.Add(report.id, report);
                    }
                }
                else
                {   
                    if (PlayerInfomation.Instance.MineDefenceReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.MineDefenceReport[report.id] = report;
                    }
                    else
                    {
                        PlayerInfomation.Instance.MineDefenceReport.Add(report.id, report);
                    }
                }
            }
            MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            MenuObject.Instance.On_DefenceBattleReportUpdate();
        }

        public void On_UpdateDefenceBattlefieldReportState(long id, int flag)
        {
            LogManager.Log_Error(string.Format("On_UpdateDefenceBattlefieldReportState:"));
            // The stored report's flag is replaced with the pushed value, not combined with it;
            // only the defence dictionaries are searched, non-mine first.
            if (PlayerInfomation.Instance.DefenceReport.ContainsKey(id))
            {
                PlayerInfomation.Instance.DefenceReport[id].flag = flag;
                MenuObject.Instance.On_DefenceBattleReportUpdate();
            }
            else if (PlayerInfomation.Instance.MineDefenceReport.ContainsKey(id))
            {
                PlayerInfomation.Instance.MineDefenceReport[id].flag = flag;
                MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            }
        }

        public void On_RequestPvPRankResult(int rank, int reward, int rewardPerHour)
        {
            LogManager.Log_Debug(string.Format("On_RequestPvPRankResult, rank:{0}", rank));
            // The previous rank is kept before the new one is written: ranks 12 then 9 leave
            // PVPRank_Old at 12 and PVPRank at 9.
            PlayerInfomation.Instance.PVPRank_Old = PlayerInfomation.Instance.PVPRank;
            PlayerInfomation.Instance.PVPRank = rank;
            PlayerInfomation.Instance.PVPrewardHour = rewardPerHour;//每小时奖励
            // Integer division by 100 drops the remainder: a reward of 250 stores 2, and anything
            // below 100 stores 0.
            PlayerInfomation.Instance.PVPRewardNum = reward / 100;//累计奖励
            MenuObject.Instance.On_RequestPvPRankResult();
        }

        public void On_ReadBattlefieldReportResult(EServerErrorType reason, long id, bool attack)
        {
            LogManager.Log_Debug(string.Format("On_ReadBattlefieldReportResult, rank:{0}", EServerErrorTypeLoc.GetLocalizedString(reason)));
            // Only success changes state: the id is located in the PVP pair or the mine pair, and
            // attack chooses which dictionary of that pair is updated.
            if (reason.Get() == (int)EServerErrorType.EST_SUCCESS)//成功
            {
                if (PlayerInfomation.Instance.AttackReport.ContainsKey(id) || PlayerInfomation.Instance.DefenceReport.ContainsKey(id))
                {
                    LogManager.Log_Debug("PVP");
                    if (attack)
                    {
                        // OR-ing in 2 sets that bit and keeps the others: a flag of 1 becomes 3,
                        // and a second call leaves it at 3.
                        PlayerInfomation.Instance.AttackReport[id].flag |= 2;
                        MenuObject.Instance.On_AttackBattleReportUpdate();
                    }
                    else
                    {
                        PlayerInfomation.Instance.DefenceReport[id].flag |= 2;
                        MenuObject.Instance.On_DefenceBattleReportUpdate();
                    }
                }
                else if (PlayerInfomation.Instance.MineAttackReport.ContainsKey(id) || PlayerInfomation.Instance.MineDefenceReport.ContainsKey(id))
                {
                    LogManager.Log_Debug("Mine");
                    if (attack)
                    {
                        PlayerInfomation.Instance.MineAttackReport[id].flag |= 2;
                        MenuObject.Instance.On_MineAttackBattleReportUpdate();
                    }
                    else
                    {
                        PlayerInfomation.Instance.MineDefenceReport[id].flag |= 2;
                        MenuObject.Instance.On_MineDefenceBattleReportUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Revenge replies are only logged; no state or menu change follows either outcome.
        /// </summary>
        public void On_RevengePvPOpponentOK(SPvPOpponentInfo info)
        {
            LogManager.Log_Error(string.Format("On_RevengePvPOpponentOK"));
        }

        public void On_RevengePvPOpponentFailed(EServerErrorType reason)
        {
            LogManager.Log_Error(string.Format("On_RevengePvPOpponentFailed"));
        }

        public void On_RequestBattlefieldReplyInfoOK(SBattlefieldReplyInfo replyinfo)
        {
            LogManager.Log_Debug(string.Format("On_RequestBattlefieldReplyInfoOK,{0}", replyinfo.report.isMine));
            // The reply is stored for the battle scene and MapID is reset to -1; when
            // report.isMine is true, MapID is overwritten with -3 before the same scene load. No
            // wait indicator is closed on this path.
            PlayerInfomation.Instance.ReplayFile = replyinfo;
            PlayerInfomation.Instance.MapID = -1;
            if (!replyinfo.report.isMine)
            {
                UIManager.LoadScene("Menu_Battle");
            }
            else
            {
                PlayerInfomation.Instance.MapID = -3;
                UIManager.LoadScene("Menu_Battle");
            }

        }

        public void On_RequestBattlefieldReplyInfoFailed(EServerErrorType result)
        {
            LogManager.Log_Error(string.Format("On_RequestBattlefieldReplyInfoFailed"));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
        }

        /// <summary>
        /// 剩余的 pvp 挑战次数
        /// </summary>
        /// <param name="pvpLeftNum"></param>
        public void On_UpdatePvpLeftNum(int pvpLeftNum)
        {
            LogManager.Log_Debug(string.Format("On_UpdatePvpLeftNum {0}", pvpLeftNum));
            // Stores the remaining PVP challenge count and asks the menu to redraw it.
            PlayerInfomation.Instance.pvpLeftNum = pvpLeftNum;
            MenuObject.Instance.On_UpdatePvpLeftNum();
        }

	}
}
