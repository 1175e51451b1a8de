 public sealed partial class ProtocolGame_ReceiveCallback
{
    /// <summary>
    /// Each parser reads its fields in the exact order and width the sender wrote them. Packet
    /// exposes only sequential reads, so one swapped, skipped or mis-sized read shifts every later
    /// field and corrupts the values passed on.
    /// </summary>
    private static void __parse__On_GuildGetPveProgressFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The failure message carries only an error code. Nothing else is read, so any bytes after
        // it are left unread.
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildGetPveProgressFailed(err);
    }
    private static void __parse__On_GuildStartPveSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // A single int payload. It is read with ReadInt, so the sender must write four bytes here,
        // not a long.
        int index = ins.ReadInt();
        receiver.On_GuildStartPveSucceed(index);
    }
    private static void __parse__On_GuildStartPveFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildStartPveFailed(errorType);
    }
    private static void __parse__On_GuildWinPve(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The list type reads its own element count and elements from the stream. This method does
        // not check the count or guard against an empty list.
        vectorGuildPveWinRewards itemList;vectorGuildPveWinRewards.Read(ins, out itemList);
        receiver.On_GuildWinPve(itemList);
    }
    private static void __parse__On_GuildResetPveSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The order is fixed: current index first, then remaining reset count. Swapping these two
        // reads would silently swap their meanings, because both are ints.
        int curIndex = ins.ReadInt();
        int resetRemainNum = ins.ReadInt();
        receiver.On_GuildResetPveSucceed(curIndex,resetRemainNum);
    }
    private static void __parse__On_GuildResetPveFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildResetPveFailed(errorType);
    }
    private static void __parse__On_GuildPveCompleteNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The player id is a long and the stage index is an int. Both are read in sender order;
        // the widths differ, so misordering here would misalign the stream.
        long playerId = ins.ReadLong();
        int index = ins.ReadInt();
        receiver.On_GuildPveCompleteNotify(playerId, index);
    }
    private static void __parse__On_GuildPveResetNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long playerId = ins.ReadLong();
        int curIndex = ins.ReadInt();
        receiver.On_GuildPveResetNotify(playerId, curIndex);
    }
    private static void __parse__On_GuildGetAuctionItemListSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildAuctionItems itemList;vectorGuildAuctionItems.Read(ins, out itemList);
        receiver.On_GuildGetAuctionItemListSucceed(itemList);
    }
    private static void __parse__On_GuildGetAuctionItemListFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildGetAuctionItemListFailed(errorType);
    }
    private static void __parse__On_GuildAuctionPriceSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The success reply carries three fields: id as a long, offered price as an int, and end
        // timestamp as a long. This is the same layout that the new-price notify reads below.
        long id = ins.ReadLong();
        int myOfferPrice = ins.ReadInt();
        long overAuctionTimestamp = ins.ReadLong();
        receiver.On_GuildAuctionPriceSucceed(id, myOfferPrice, overAuctionTimestamp);
    }
    private static void __parse__On_GuildAuctionPriceFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Unlike most failure replies, this one starts with the item id and puts the error code
        // after it. The id comes first, so the handler can tell which auction the error is for.
        long id = ins.ReadLong();
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildAuctionPriceFailed(id, errorType);
    }
    private static void __parse__On_GuildLivenessUpdateNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int liveness = ins.ReadInt();
        receiver.On_GuildLivenessUpdateNotify(liveness);
    }
    private static void __parse__On_GuildAuctionItemNewPriceNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int myOfferPrice = ins.ReadInt();
        long overAuctionTimestamp = ins.ReadLong();
        receiver.On_GuildAuctionItemNewPriceNotify(id, myOfferPrice, overAuctionTimestamp);
    }
    private static void __parse__On_GuildRemoveApplicantInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long playerId = ins.ReadLong();
        receiver.On_GuildRemoveApplicantInfo(playerId);
    }
    private static void __parse__On_GuildPveRankings_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int id = ins.ReadInt();
        vectorGuildPveRankings rankings;vectorGuildPveRankings.Read(ins, out rankings);
        receiver.On_GuildPveRankings_succeed(id, rankings);
    }
    private static void __parse__On_GuildPveRankings_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildPveRankings_failed(errorType);
    }
    private static void __parse__On_GuildPveMapDataUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int guildRank = ins.ReadInt();
        long playerId = ins.ReadLong();
        receiver.On_GuildPveMapDataUpdate(index, guildRank, playerId);
    }
    private static void __parse__On_GuildPveOverPrize(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        receiver.On_GuildPveOverPrize(index);
    }
    private static void __parse__On_GuildAuctionGetItemCount_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int num = ins.ReadInt();
        receiver.On_GuildAuctionGetItemCount_succeed(num);
    }
    private static void __parse__On_GuildAuctionGetItemCount_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildAuctionGetItemCount_failed(errorType);
    }
    private static void __parse__On_GuildDailyStatus_rsponse(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The map is read before the rank int. The map's read must consume exactly its own
        // entries, or guildRank will be read from the wrong offset.
        mapIntInt dailyStatus;mapIntInt.Read(ins, out dailyStatus);
        int guildRank = ins.ReadInt();
        receiver.On_GuildDailyStatus_rsponse(dailyStatus, guildRank);
    }
    private static void __parse__On_GuildDailyLiveness_update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Two longs in order: the current daily value, then last week's. Both have the same type,
        // so misordering would go undetected.
        long myGuildDailyLiveness = ins.ReadLong();
        long myselfLastweekGuildDailytLiveness = ins.ReadLong();
        receiver.On_GuildDailyLiveness_update(myGuildDailyLiveness, myselfLastweekGuildDailytLiveness);
    }
    private static void __parse__On_Guild_SendMailToAll_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // This reply has no payload. The handler is called without reading from the packet.
        receiver.On_Guild_SendMailToAll_succeed();
    }
    private static void __parse__On_Guild_SendMailToAll_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_Guild_SendMailToAll_failed(errorType);
    }
    private static void __parse__On_GuildDailyLiveness_Notify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uid = ins.ReadLong();
        receiver.On_GuildDailyLiveness_Notify(uid);
    }
    private static void __parse__On_Guild_BuyPveFightCount_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        receiver.On_Guild_BuyPveFightCount_succeed(index);
    }
    private static void __parse__On_Guild_BuyPveFightCount_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_Guild_BuyPveFightCount_failed(errorType);
    }
    private static void __parse__On_Guild_DedicateUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uid = ins.ReadLong();
        receiver.On_Guild_DedicateUpdate(uid);
    }
    private static void __parse__On_Guild_LivenessUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uid = ins.ReadLong();
        receiver.On_Guild_LivenessUpdate(uid);
    }
    private static void __parse__On_RequestFirstChargeRewardBagResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The result code comes first, but the remaining fields are read whatever its value. The
        // sender must always write all four fields, even on failure, or the reads will run past
        // the payload.
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        bool gotRewardBefore = ins.ReadBool();
        // The reward list sits between the two bools. The second bool can only be read after the
        // whole list has been consumed.
        vectorRewardItems rewardItems;vectorRewardItems.Read(ins, out rewardItems);
        bool gotAdvRewardBefore = ins.ReadBool();
        receiver.On_RequestFirstChargeRewardBagResult(ret, gotRewardBefore, rewardItems, gotAdvRewardBefore);
    }
    private static void __parse__On_GetFirstChargeRewardBagResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_GetFirstChargeRewardBagResult(ret);
    }
    private static void __parse__On_UpdateFirstCharge(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // A full replacement map of first-purchase reward state. It is passed to the handler as
        // read.
        mapIntInt firtChargeRewardInfo;mapIntInt.Read(ins, out firtChargeRewardInfo);
        receiver.On_UpdateFirstCharge(firtChargeRewardInfo);
    }
    private static void __parse__On_AutoLevelUpEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The error code is followed by the equipment fields, which are read even on failure.
        // playerPos is one byte, equipId is an unsigned int and newLevel is a signed int; each
        // read must match the width the sender used.
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        byte playerPos = ins.ReadByte();
        uint equipId = ins.ReadUint();
        int newLevel = ins.ReadInt();
        receiver.On_AutoLevelUpEquipResult(errorType, playerPos, equipId, newLevel);
    }
    private static void __parse__On_ResetExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_ResetExpeditionResult(ret);
    }
    private static void __parse__On_AcceptExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_AcceptExpeditionResult(ret);
    }
    private static void __parse__On_SubmitExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_SubmitExpeditionResult(ret);
    }
    private static void __parse__On_CancelExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_CancelExpeditionResult(ret);
    }
    private static void __parse__On_GetExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The item record is read after the result code whatever that code is, so the sender must
        // include it on failure too.
        EServerErrorType ret ;EServerErrorType.Read(ins, out ret);
        itemInfoSimple lostReward;itemInfoSimple.Read(ins, out lostReward);
        receiver.On_GetExpeditionRewardResult(ret, lostReward);
    }
    private static void __parse__On_UpdateExpeditionStarReward(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The operation kind is read before the map it applies to, so the handler can interpret
        // the map by that kind.
        EExpeditionStarRewardType operateType;EExpeditionStarRewardType.Read(ins, out operateType);
        mapIntInt rewardNum;mapIntInt.Read(ins, out rewardNum);
        receiver.On_UpdateExpeditionStarReward(operateType, rewardNum);
    }
    private static void __parse__On_SendExpeditionData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The reset info and the task data are read back to back. Each type's Read must consume
        // exactly its own bytes for the second read to start aligned.
        MapExpeditionReset resetInfo;MapExpeditionReset.Read(ins, out resetInfo);
        SExpeditionTaskDB expeditionData;SExpeditionTaskDB.Read(ins, out expeditionData);
        receiver.On_SendExpeditionData(resetInfo, expeditionData);
    }
    private static void __parse__On_UpdateExpeditionData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            SExpeditionReset resettMap;SExpeditionReset.Read(ins, out resettMap);
            receiver.On_UpdateExpeditionData(resettMap);
    }
    private static void __parse__On_UpdateExpeditionTask(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The operation kind comes before the task record it describes. The same pattern is used
        // for guild expedition updates below.
        EOpreateType operateType;EOpreateType.Read(ins, out operateType);
            SExpeditionTask task;SExpeditionTask.Read(ins, out task);
            receiver.On_UpdateExpeditionTask(operateType, task);
    }
    private static void __parse__On_UpdateExpeditionStarNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Two ints in order: star count, then current task count. Being the same type, a swap
        // would not fail but would mislabel the values.
        int starNum = ins.ReadInt();
        int currTaskNum= ins.ReadInt();
        receiver.On_UpdateExpeditionStarNum( starNum, currTaskNum);
    }
    private static void __parse__On_GetGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            // The whole guild expedition task set arrives as one map. Per-task changes come
            // through the update message that carries an operation kind.
            MapGuildExpeditionTask guildTask;MapGuildExpeditionTask.Read(ins, out guildTask);
            receiver.On_GetGuildExpeditionResult(guildTask);
    }
    private static void __parse__On_CreateGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_CreateGuildExpeditionResult(ret);
    }
    private static void __parse__On_JoinGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_JoinGuildExpeditionResult(ret);
    }
    private static void __parse__On_DoubleGuildExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_DoubleGuildExpeditionRewardResult(ret);
    }
    private static void __parse__On_GetGuildExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_GetGuildExpeditionRewardResult(ret);
    }
    private static void __parse__On_BuyGuildExpeditionNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_BuyGuildExpeditionNumResult(ret);
    }
    private static void __parse__On_UpdateGuildExpedition(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EOpreateType operateType;EOpreateType.Read(ins, out operateType);
            SGuildExpeditionTask guildTask;SGuildExpeditionTask.Read(ins, out guildTask);
            receiver.On_UpdateGuildExpedition(operateType, guildTask);
    }
    private static void __parse__On_UpdatePlayerGuildExpedition(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            SPlayerGuildExpeditionInfo info;SPlayerGuildExpeditionInfo.Read(ins, out info);
            receiver.On_UpdatePlayerGuildExpedition(info);
    }
    private static void __parse__On_QuickGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_QuickGuildExpeditionResult(ret);
    }
    private static void __parse__On_releaseMineExploreProtectResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The error code precedes the mine id here, while the abort reply below puts the id first.
        // Each parser must follow its own message's layout.
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        long id = ins.ReadLong();
        receiver.On_releaseMineExploreProtectResult(errorType, id);
    }
    private static void __parse__On_exploreMineResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        // The list is read after the error code whatever its value, so it must be present even
        // when the error code is non-zero.
        vectorMineHoleSimpleInfo mhSSimpleList;vectorMineHoleSimpleInfo.Read(ins, out mhSSimpleList);
        receiver.On_exploreMineResult(errorType, mhSSimpleList);
    }
    private static void __parse__On_getMineResourcesResutl(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Three fields: id as a long, then two ints. The amount is read before the type, so that
        // order must match the sender.
        long id = ins.ReadLong();
        int num = ins.ReadInt();
        int type = ins.ReadInt();
        receiver.On_getMineResourcesResutl(id, num, type);
    }
    private static void __parse__On_abortMineResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The id is read before the error code, the reverse of the release-protect reply above.
        long id = ins.ReadLong();
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_abortMineResult(id, errorType);
    }
    private static void __parse__On_acceptInviteForMineHoleResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        // The name string sits between the id and the error code. ReadString must consume exactly
        // the string's encoded length for the error code to line up.
        string name = ins.ReadString();
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_acceptInviteForMineHoleResult(id, name, errorType);
    }
    private static void __parse__On_inviteSharingMineHoleResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        // The invite record follows the error code and is always read, so the sender must write it
        // on failure as well.
        MineHoleInviteInfo mhInviteInfo;MineHoleInviteInfo.Read(ins, out mhInviteInfo);
        receiver.On_inviteSharingMineHoleResult(errorType, mhInviteInfo);
    }
    private static void __parse__On_sendServerMineHoleListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The list comes first, then the player's own management info. Both are always present in
        // this message.
        vectorMineHoleSimpleInfo mhSimpleList;vectorMineHoleSimpleInfo.Read(ins, out mhSimpleList);
        PlayerManageMineHoleInfo managerMineInfo;PlayerManageMineHoleInfo.Read(ins, out managerMineInfo);
        receiver.On_sendServerMineHoleListResult(mhSimpleList, managerMineInfo);
    }
    private static void __parse__On_EquipAssitantCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The list precedes the error code, so the list's length prefix must be correct for the
        // error to be read from the right place.
        vectorInt plantArray;vectorInt.Read(ins, out plantArray);
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_EquipAssitantCardResult(plantArray, errorType);
    }
    private static void __parse__On_updateMineLife(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int index = ins.ReadInt();
        receiver.On_updateMineLife(id, index);
    }
    private static void __parse__On_updateMineHoleSimpleInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The operation kind is read first and tells the handler how to apply the single mine
        // record that follows it.
        mineOperateType operateType;mineOperateType.Read(ins, out operateType);
        MineHoleSimpleInfo mhSimpleInfo;MineHoleSimpleInfo.Read(ins, out mhSimpleInfo);
        receiver.On_updateMineHoleSimpleInfo(operateType, mhSimpleInfo);
    }
    private static void __parse__On_updateMineHoleManageInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        PlayerManageMineHoleInfo pManageInfo;PlayerManageMineHoleInfo.Read(ins, out pManageInfo);
        receiver.On_updateMineHoleManageInfo(pManageInfo);
    }
    private static void __parse__On_sendMyMineHoleInviteInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleInviteInfo mHInfoList;vectorMineHoleInviteInfo.Read(ins, out mHInfoList);
        receiver.On_sendMyMineHoleInviteInfoList(mHInfoList);
    }
    private static void __parse__On_sendMyAssistantMineInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleSimpleInfo mHSimpleList;vectorMineHoleSimpleInfo.Read(ins, out mHSimpleList);
        receiver.On_sendMyAssistantMineInfoList(mHSimpleList);
    }
    private static void __parse__On_updateMyAssistantMineInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MineHoleSimpleInfo mhSimpleInfo;MineHoleSimpleInfo.Read(ins, out mhSimpleInfo);
        receiver.On_updateMyAssistantMineInfo(mhSimpleInfo);
    }
    private static void __parse__On_updateMineInviteInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MineHoleInviteInfo mhInviteInfo;MineHoleInviteInfo.Read(ins, out mhInviteInfo);
        receiver.On_updateMineInviteInfo(mhInviteInfo);
    }
    private static void __parse__On_RecvNewMineInvite(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleInviteInfo mhInviteInfoList;vectorMineHoleInviteInfo.Read(ins, out mhInviteInfoList);
        receiver.On_RecvNewMineInvite(mhInviteInfoList);
    }
    private static void __parse__On_requestMineInviterdetailsAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The error code comes first; the mine record is always read after it.
        EServerErrorType errType;EServerErrorType.Read(ins, out errType);
        MineHoleSimpleInfo mhSimpleInfo;MineHoleSimpleInfo.Read(ins, out mhSimpleInfo);
        receiver.On_requestMineInviterdetailsAck(errType, mhSimpleInfo);

    }
    private static void __parse__On_requestMineHoleStatusResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        // The status is passed on as a raw int, not an enum type. Whatever values it takes are
        // decided by the sender.
        int status = ins.ReadInt();
        receiver.On_requestMineHoleStatusResult(id, status);
    }
    private static void __parse__On_selectPushNumAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // As in the card reply above, the list comes before the result code.
        vectorInt pushList;vectorInt.Read(ins, out pushList);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_selectPushNumAck(pushList, result);
    }
    private static void __parse__On_UpdatePushNotificationNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt numList;vectorInt.Read(ins, out numList);
        receiver.On_UpdatePushNotificationNum(numList);
    }
    private static void __parse__On_ExchangeExpCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ExchangeExpCardResult(err);
    }
    private static void __parse__On_GetMaxHopeBuyNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int num = ins.ReadInt();
        receiver.On_GetMaxHopeBuyNumResult(num);
    }
    private static void __parse__On_UpdateActivityRecData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            ActivityRecMap activityRecord;ActivityRecMap.Read(ins, out activityRecord);
            receiver.On_UpdateActivityRecData(activityRecord);
    }
    private static void __parse__On_ArenaPvpShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // All shop request and refresh replies share this layout: cooldown as an unsigned int,
        // refresh cost as an int, remaining refreshes as an int, a bool, then the item list. This
        // holds for the arena, lost island, raid boss, vip and guild shops. A layout change must
        // be applied to all of them and to their senders together.
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        // The bool is read before the item list, so the list starts right after the bool's byte or
        // bytes.
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_ArenaPvpShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_ArenaPvpShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ArenaPvpShop_request_failed(err);
    }
    private static void __parse__On_ArenaPvpShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Identical to the request reply layout. Refresh and request differ only in which handler
        // receives the data.
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_ArenaPvpShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_ArenaPvpShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ArenaPvpShop_refresh_failed(err);
    }
    private static void __parse__On_ArenaPvpShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // All shop buy replies share three ints: slot index, new buy count, then currency spent.
        // Same type throughout, so the order alone gives each value its meaning.
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_ArenaPvpShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    private static void __parse__On_ArenaPvpShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ArenaPvpShop_buy_failed(err);
    }
    private static void __parse__On_LostIslandShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Same shared shop layout as the arena shop. Keep it in step with the other shop parsers.
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_LostIslandShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_LostIslandShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_LostIslandShop_request_failed(err);
    }
    private static void __parse__On_LostIslandShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_LostIslandShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_LostIslandShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_LostIslandShop_refresh_failed(err);
    }
    private static void __parse__On_LostIslandShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_LostIslandShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    private static void __parse__On_LostIslandShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_LostIslandShop_buy_failed(err);
    }
    private static void __parse__On_RaidBossShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Same shared shop layout; the raid boss shop uses the same fields.
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_RaidBossShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_RaidBossShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_RaidBossShop_request_failed(err);
    }
    private static void __parse__On_RaidBossShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_RaidBossShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_RaidBossShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_RaidBossShop_refresh_failed(err);
    }
    private static void __parse__On_RaidBossShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_RaidBossShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    private static void __parse__On_RaidBossShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_RaidBossShop_buy_failed(err);
    }
    private static void __parse__On_VipShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Same shared shop layout for the vip shop.
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_VipShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_VipShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_VipShop_request_failed(err);
    }
    private static void __parse__On_VipShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_VipShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_VipShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_VipShop_refresh_failed(err);
    }
    private static void __parse__On_VipShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_VipShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    private static void __parse__On_VipShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_VipShop_buy_failed(err);
    }
    private static void __parse__On_GuildShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Same shared shop layout for the guild shop.
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_GuildShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_GuildShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildShop_request_failed(err);
    }
    private static void __parse__On_GuildShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_GuildShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    private static void __parse__On_GuildShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildShop_refresh_failed(err);
    }
    private static void __parse__On_GuildShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_GuildShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    private static void __parse__On_GuildShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildShop_buy_failed(err);
    }
    private static void __parse__On_EventShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The event shop differs from the other shops: after the cooldown it carries only a map of
        // items. There is no refresh cost, refresh count or bool, so it cannot reuse the shared
        // shop parse.
        uint remain_cold_ts = ins.ReadUint();
        MapEventShop items;MapEventShop.Read(ins, out items);
        receiver.On_EventShop_request_succeed(remain_cold_ts, items);
    }
    private static void __parse__On_EventShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_EventShop_request_failed(err);
    }
};
