 public sealed partial class ProtocolGame_ReceiveCallback
{
    /// <summary>
    /// Like the other private static __parse__ methods in this class, this one is called from Parse
    /// after the leading method id has been read. It reads the rest of the message from ins one
    /// field at a time and then makes a single call on receiver. Here the whole payload is one
    /// EServerErrorType, decoded by that type's static Read into an out local. If the read throws,
    /// the receiver is not called.
    /// </summary>
    private static void __parse__On_GuildGetPveProgressFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // Declaration and Read share one line. The out argument assigns err, so the local is
        // definitely assigned before it is passed below, as C# requires.
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildGetPveProgressFailed(err);
    }
    /// <summary>
    /// The success form of the start-PvE reply carries one int instead of an error code. For a
    /// payload holding 4, the receiver gets index 4. Nothing here checks the range, so a negative
    /// or out-of-range index is forwarded unchanged.
    /// </summary>
    private static void __parse__On_GuildStartPveSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        receiver.On_GuildStartPveSucceed(index);
    }
    /// <summary>
    /// Reads only the EServerErrorType, then calls the failure receiver method. The variable is
    /// named errorType here and err in On_GuildGetPveProgressFailed, but both handlers decode the
    /// same type in the same way.
    /// </summary>
    private static void __parse__On_GuildStartPveFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildStartPveFailed(errorType);
    }
    /// <summary>
    /// The payload is a single vectorGuildPveWinRewards, decoded by that type's own Read. How many
    /// entries it holds and how each is encoded is up to that type. This method only fixes that the
    /// vector is the first and only field after the method id.
    /// </summary>
    private static void __parse__On_GuildWinPve(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildPveWinRewards itemList;vectorGuildPveWinRewards.Read(ins, out itemList);
        receiver.On_GuildWinPve(itemList);
    }
    /// <summary>
    /// Two ints in a row, curIndex first and resetRemainNum second. Both have the same type, so
    /// only the order keeps them apart. With a payload of 3 then 1, the receiver gets curIndex 3
    /// and resetRemainNum 1; swapping the two reads would swap the values without any error.
    /// </summary>
    private static void __parse__On_GuildResetPveSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int curIndex = ins.ReadInt();
        int resetRemainNum = ins.ReadInt();
        receiver.On_GuildResetPveSucceed(curIndex,resetRemainNum);
    }
    /// <summary>
    /// Error-only payload, read the same way as the other guild PvE failure handlers. A change in
    /// how EServerErrorType is encoded affects all of them at once, because they all go through its
    /// static Read.
    /// </summary>
    private static void __parse__On_GuildResetPveFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildResetPveFailed(errorType);
    }
    /// <summary>
    /// A long is followed by an int. The int is read from where the long ended, so the long must be
    /// consumed first. The receiver gets playerId and index in that order.
    /// </summary>
    private static void __parse__On_GuildPveCompleteNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long playerId = ins.ReadLong();
        int index = ins.ReadInt();
        receiver.On_GuildPveCompleteNotify(playerId, index);
    }
    /// <summary>
    /// Same wire shape as On_GuildPveCompleteNotify: a long playerId, then an int, which is passed
    /// here as curIndex. Because the two layouts are identical, only the method id that Parse
    /// matched decides which receiver method runs.
    /// </summary>
    private static void __parse__On_GuildPveResetNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long playerId = ins.ReadLong();
        int curIndex = ins.ReadInt();
        receiver.On_GuildPveResetNotify(playerId, curIndex);
    }
    /// <summary>
    /// Decodes one vectorGuildAuctionItems and forwards it as is. The contents are not examined, so
    /// whatever the vector's Read produces, including an empty list if that type can encode one,
    /// reaches the receiver.
    /// </summary>
    private static void __parse__On_GuildGetAuctionItemListSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildAuctionItems itemList;vectorGuildAuctionItems.Read(ins, out itemList);
        receiver.On_GuildGetAuctionItemListSucceed(itemList);
    }
    /// <summary>
    /// Error-only counterpart of the auction list reply. The receiver gets the decoded
    /// EServerErrorType and no item data.
    /// </summary>
    private static void __parse__On_GuildGetAuctionItemListFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildGetAuctionItemListFailed(errorType);
    }
    /// <summary>
    /// Reads a long id, an int myOfferPrice and a long overAuctionTimestamp. The int sits between
    /// the two longs, so reading the price with the wrong width would shift where the timestamp is
    /// read from. On_GuildAuctionItemNewPriceNotify uses the same three-field layout.
    /// </summary>
    private static void __parse__On_GuildAuctionPriceSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int myOfferPrice = ins.ReadInt();
        long overAuctionTimestamp = ins.ReadLong();
        receiver.On_GuildAuctionPriceSucceed(id, myOfferPrice, overAuctionTimestamp);
    }
    /// <summary>
    /// Unlike most failure handlers in this class, this one reads a long id before the
    /// EServerErrorType, and the receiver gets both. The id must be consumed first, or the error
    /// would be decoded from the bytes of the id.
    /// </summary>
    private static void __parse__On_GuildAuctionPriceFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildAuctionPriceFailed(id, errorType);
    }
    /// <summary>
    /// One int, forwarded as liveness. On_GuildDailyLiveness_update further down reads its liveness
    /// values with ReadLong, so the two messages do not share a field width.
    /// </summary>
    private static void __parse__On_GuildLivenessUpdateNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int liveness = ins.ReadInt();
        receiver.On_GuildLivenessUpdateNotify(liveness);
    }
    /// <summary>
    /// Same long, int, long layout and argument names as On_GuildAuctionPriceSucceed, delivered to
    /// a separate receiver method through its own method id. For a payload of 77, 500 and 9000, the
    /// receiver gets id 77, myOfferPrice 500 and overAuctionTimestamp 9000.
    /// </summary>
    private static void __parse__On_GuildAuctionItemNewPriceNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int myOfferPrice = ins.ReadInt();
        long overAuctionTimestamp = ins.ReadLong();
        receiver.On_GuildAuctionItemNewPriceNotify(id, myOfferPrice, overAuctionTimestamp);
    }
    /// <summary>
    /// The only field is a long, passed as playerId. The same single-long shape appears in
    /// On_GuildApplicantInvalid, which a different method id selects.
    /// </summary>
    private static void __parse__On_GuildRemoveApplicantInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long playerId = ins.ReadLong();
        receiver.On_GuildRemoveApplicantInfo(playerId);
    }
    /// <summary>
    /// An int id comes before the vectorGuildPveRankings. The vector's Read starts where the int
    /// ended, so dropping or widening the first read would corrupt the rankings decode. The
    /// receiver gets the id and the rankings together.
    /// </summary>
    private static void __parse__On_GuildPveRankings_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int id = ins.ReadInt();
        vectorGuildPveRankings rankings;vectorGuildPveRankings.Read(ins, out rankings);
        receiver.On_GuildPveRankings_succeed(id, rankings);
    }
    /// <summary>
    /// Error-only. Unlike the success form above, no id is read, so the receiver gets only the
    /// code.
    /// </summary>
    private static void __parse__On_GuildPveRankings_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildPveRankings_failed(errorType);
    }
    /// <summary>
    /// Three fields: int index, int guildRank, then long playerId. Both ints come before the long.
    /// For a payload of 2, 5 and 1001, the receiver gets index 2, guildRank 5 and playerId 1001.
    /// </summary>
    private static void __parse__On_GuildPveMapDataUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int guildRank = ins.ReadInt();
        long playerId = ins.ReadLong();
        receiver.On_GuildPveMapDataUpdate(index, guildRank, playerId);
    }
    /// <summary>
    /// One int, forwarded as index. No other field is read, so the message carries nothing beyond
    /// the method id and this value.
    /// </summary>
    private static void __parse__On_GuildPveOverPrize(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        receiver.On_GuildPveOverPrize(index);
    }
    /// <summary>
    /// One int, passed as num. No range check is made, so zero or a negative count reaches the
    /// receiver unchanged.
    /// </summary>
    private static void __parse__On_GuildAuctionGetItemCount_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int num = ins.ReadInt();
        receiver.On_GuildAuctionGetItemCount_succeed(num);
    }
    /// <summary>
    /// Error-only reply for the auction item count request. It uses the same local name, errorType,
    /// as the other guild failure handlers near it.
    /// </summary>
    private static void __parse__On_GuildAuctionGetItemCount_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_GuildAuctionGetItemCount_failed(errorType);
    }
    /// <summary>
    /// A mapIntInt comes first and an int after it. The map's own Read must consume exactly its
    /// encoded entries before guildRank is read. The receiver gets the map and the rank in one
    /// call.
    /// </summary>
    private static void __parse__On_GuildDailyStatus_rsponse(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt dailyStatus;mapIntInt.Read(ins, out dailyStatus);
        int guildRank = ins.ReadInt();
        receiver.On_GuildDailyStatus_rsponse(dailyStatus, guildRank);
    }
    /// <summary>
    /// Two longs: myGuildDailyLiveness, then myselfLastweekGuildDailytLiveness. Both have the same
    /// type, so the read order is the only thing that tells them apart. For 40 then 25, the
    /// receiver gets 40 as the first and 25 as the second.
    /// </summary>
    private static void __parse__On_GuildDailyLiveness_update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long myGuildDailyLiveness = ins.ReadLong();
        long myselfLastweekGuildDailytLiveness = ins.ReadLong();
        receiver.On_GuildDailyLiveness_update(myGuildDailyLiveness, myselfLastweekGuildDailytLiveness);
    }
    /// <summary>
    /// No payload. ins is not read at all, and the receiver is called with no arguments as soon as
    /// Parse dispatches here.
    /// </summary>
    private static void __parse__On_Guild_SendMailToAll_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_Guild_SendMailToAll_succeed();
    }
    /// <summary>
    /// Error-only counterpart of the mail-to-all success handler. That one reads nothing, while
    /// this one consumes one EServerErrorType.
    /// </summary>
    private static void __parse__On_Guild_SendMailToAll_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_Guild_SendMailToAll_failed(errorType);
    }
    /// <summary>
    /// One long, named uid here, forwarded to the receiver. On_Guild_DedicateUpdate and
    /// On_Guild_LivenessUpdate below use the same single-long layout.
    /// </summary>
    private static void __parse__On_GuildDailyLiveness_Notify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uid = ins.ReadLong();
        receiver.On_GuildDailyLiveness_Notify(uid);
    }
    /// <summary>
    /// One int, forwarded as index. Its layout is the same as On_GuildStartPveSucceed and
    /// On_GuildPveOverPrize, so only the method id decides which receiver method gets it.
    /// </summary>
    private static void __parse__On_Guild_BuyPveFightCount_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        receiver.On_Guild_BuyPveFightCount_succeed(index);
    }
    /// <summary>
    /// Error-only reply for buying PvE fight count. No count or index is read on this path.
    /// </summary>
    private static void __parse__On_Guild_BuyPveFightCount_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_Guild_BuyPveFightCount_failed(errorType);
    }
    /// <summary>
    /// A single long uid, with the same wire shape as On_GuildDailyLiveness_Notify. Only the method
    /// id chosen in Parse sends it here.
    /// </summary>
    private static void __parse__On_Guild_DedicateUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uid = ins.ReadLong();
        receiver.On_Guild_DedicateUpdate(uid);
    }
    /// <summary>
    /// Another single-long uid message. It cannot be told apart from On_Guild_DedicateUpdate by its
    /// bytes; only its method id can.
    /// </summary>
    private static void __parse__On_Guild_LivenessUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uid = ins.ReadLong();
        receiver.On_Guild_LivenessUpdate(uid);
    }
    /// <summary>
    /// Four fields in a fixed order: EServerErrorType, bool gotRewardBefore, vectorRewardItems,
    /// bool gotAdvRewardBefore. The second bool is read only after the vector's Read has consumed
    /// all of its entries. All four are decoded whatever the code is, because nothing here branches
    /// on ret.
    /// </summary>
    private static void __parse__On_RequestFirstChargeRewardBagResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        bool gotRewardBefore = ins.ReadBool();
        vectorRewardItems rewardItems;vectorRewardItems.Read(ins, out rewardItems);
        bool gotAdvRewardBefore = ins.ReadBool();
        receiver.On_RequestFirstChargeRewardBagResult(ret, gotRewardBefore, rewardItems, gotAdvRewardBefore);
    }
    /// <summary>
    /// Only the EServerErrorType is read. Unlike the request reply above, no flags or reward items
    /// follow it.
    /// </summary>
    private static void __parse__On_GetFirstChargeRewardBagResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_GetFirstChargeRewardBagResult(ret);
    }
    /// <summary>
    /// The whole payload is one mapIntInt, passed on under the local name firtChargeRewardInfo.
    /// What its keys and values mean is left to the receiver.
    /// </summary>
    private static void __parse__On_UpdateFirstCharge(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt firtChargeRewardInfo;mapIntInt.Read(ins, out firtChargeRewardInfo);
        receiver.On_UpdateFirstCharge(firtChargeRewardInfo);
    }
    /// <summary>
    /// Reads an EServerErrorType, a byte playerPos, a uint equipId and an int newLevel. The byte
    /// and uint widths differ from the int used for most fields, so each read must keep its width
    /// for the next field to line up. The values are forwarded even when errorType is not a success
    /// code.
    /// </summary>
    private static void __parse__On_AutoLevelUpEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        byte playerPos = ins.ReadByte();
        uint equipId = ins.ReadUint();
        int newLevel = ins.ReadInt();
        receiver.On_AutoLevelUpEquipResult(errorType, playerPos, equipId, newLevel);
    }
    /// <summary>
    /// Error-only reply. It is the first of several expedition result handlers (accept, submit,
    /// cancel) that share this one-field layout.
    /// </summary>
    private static void __parse__On_ResetExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_ResetExpeditionResult(ret);
    }
    /// <summary>
    /// Error-only, the same layout as On_ResetExpeditionResult. Only the method id chooses this
    /// receiver method.
    /// </summary>
    private static void __parse__On_AcceptExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_AcceptExpeditionResult(ret);
    }
    /// <summary>
    /// Error-only, one EServerErrorType named ret, the same as the expedition handlers around it.
    /// </summary>
    private static void __parse__On_SubmitExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_SubmitExpeditionResult(ret);
    }
    /// <summary>
    /// Error-only, the last of the four one-field expedition results before the reward handler,
    /// which adds an item.
    /// </summary>
    private static void __parse__On_CancelExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret;EServerErrorType.Read(ins, out ret);
        receiver.On_CancelExpeditionResult(ret);
    }
    /// <summary>
    /// An EServerErrorType followed by an itemInfoSimple. The item is decoded whatever the code is,
    /// so the sender must write it even on failure for the packet to decode.
    /// </summary>
    private static void __parse__On_GetExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ret ;EServerErrorType.Read(ins, out ret);
        itemInfoSimple lostReward;itemInfoSimple.Read(ins, out lostReward);
        receiver.On_GetExpeditionRewardResult(ret, lostReward);
    }
    /// <summary>
    /// An EExpeditionStarRewardType, decoded by its own Read, comes before a mapIntInt. The enum
    /// must be read first, since the map starts where it ends.
    /// </summary>
    private static void __parse__On_UpdateExpeditionStarReward(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EExpeditionStarRewardType operateType;EExpeditionStarRewardType.Read(ins, out operateType);
        mapIntInt rewardNum;mapIntInt.Read(ins, out rewardNum);
        receiver.On_UpdateExpeditionStarReward(operateType, rewardNum);
    }
    /// <summary>
    /// Two composites read back to back: MapExpeditionReset, then SExpeditionTaskDB. The second
    /// Read starts exactly where the first one stopped, so their order has to match the sender's.
    /// </summary>
    private static void __parse__On_SendExpeditionData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapExpeditionReset resetInfo;MapExpeditionReset.Read(ins, out resetInfo);
        SExpeditionTaskDB expeditionData;SExpeditionTaskDB.Read(ins, out expeditionData);
        receiver.On_SendExpeditionData(resetInfo, expeditionData);
    }
    /// <summary>
    /// One SExpeditionReset, held in a local named resettMap. Note that On_SendExpeditionData reads
    /// the related MapExpeditionReset type instead.
    /// </summary>
    private static void __parse__On_UpdateExpeditionData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            SExpeditionReset resettMap;SExpeditionReset.Read(ins, out resettMap);
            receiver.On_UpdateExpeditionData(resettMap);
    }
    /// <summary>
    /// An EOpreateType first, then an SExpeditionTask. On_UpdateGuildExpedition uses the same
    /// operation-type-then-struct pattern with a guild task type.
    /// </summary>
    private static void __parse__On_UpdateExpeditionTask(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EOpreateType operateType;EOpreateType.Read(ins, out operateType);
            SExpeditionTask task;SExpeditionTask.Read(ins, out task);
            receiver.On_UpdateExpeditionTask(operateType, task);
    }
    /// <summary>
    /// Two ints, starNum then currTaskNum. For 12 then 4, the receiver gets starNum 12 and
    /// currTaskNum 4; swapping the reads would swap them silently.
    /// </summary>
    private static void __parse__On_UpdateExpeditionStarNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int starNum = ins.ReadInt();
        int currTaskNum= ins.ReadInt();
        receiver.On_UpdateExpeditionStarNum( starNum, currTaskNum);
    }
    /// <summary>
    /// One MapGuildExpeditionTask, forwarded as guildTask. Nothing else is read for this result.
    /// </summary>
    private static void __parse__On_GetGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            MapGuildExpeditionTask guildTask;MapGuildExpeditionTask.Read(ins, out guildTask);
            receiver.On_GetGuildExpeditionResult(guildTask);
    }
    /// <summary>
    /// Error-only. It starts a run of five guild expedition results (create, join, double reward,
    /// get reward, buy count) with this same one-field layout.
    /// </summary>
    private static void __parse__On_CreateGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_CreateGuildExpeditionResult(ret);
    }
    /// <summary>
    /// Error-only, the same layout as the create handler above.
    /// </summary>
    private static void __parse__On_JoinGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_JoinGuildExpeditionResult(ret);
    }
    /// <summary>
    /// Error-only. The code arrives without any reward data.
    /// </summary>
    private static void __parse__On_DoubleGuildExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_DoubleGuildExpeditionRewardResult(ret);
    }
    /// <summary>
    /// Error-only. Unlike On_GetExpeditionRewardResult, no itemInfoSimple follows the code.
    /// </summary>
    private static void __parse__On_GetGuildExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_GetGuildExpeditionRewardResult(ret);
    }
    /// <summary>
    /// Error-only. No count is read, so any new total has to arrive through some other message.
    /// </summary>
    private static void __parse__On_BuyGuildExpeditionNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_BuyGuildExpeditionNumResult(ret);
    }
    /// <summary>
    /// An EOpreateType, then an SGuildExpeditionTask. The enum read must come first for the
    /// struct's Read to start at the right place.
    /// </summary>
    private static void __parse__On_UpdateGuildExpedition(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EOpreateType operateType;EOpreateType.Read(ins, out operateType);
            SGuildExpeditionTask guildTask;SGuildExpeditionTask.Read(ins, out guildTask);
            receiver.On_UpdateGuildExpedition(operateType, guildTask);
    }
    /// <summary>
    /// One SPlayerGuildExpeditionInfo, decoded by its own Read and forwarded as info.
    /// </summary>
    private static void __parse__On_UpdatePlayerGuildExpedition(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            SPlayerGuildExpeditionInfo info;SPlayerGuildExpeditionInfo.Read(ins, out info);
            receiver.On_UpdatePlayerGuildExpedition(info);
    }
    /// <summary>
    /// Error-only reply, the last guild expedition handler in this group.
    /// </summary>
    private static void __parse__On_QuickGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            EServerErrorType ret;EServerErrorType.Read(ins, out ret);
            receiver.On_QuickGuildExpeditionResult(ret);
    }
    /// <summary>
    /// An EServerErrorType first, then a long id. On_abortMineResult below uses the reverse order
    /// (id first), so the two are not interchangeable even though they carry the same two types.
    /// </summary>
    private static void __parse__On_releaseMineExploreProtectResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        long id = ins.ReadLong();
        receiver.On_releaseMineExploreProtectResult(errorType, id);
    }
    /// <summary>
    /// An EServerErrorType, then a vectorMineHoleSimpleInfo. The vector is decoded whatever the
    /// code is.
    /// </summary>
    private static void __parse__On_exploreMineResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        vectorMineHoleSimpleInfo mhSSimpleList;vectorMineHoleSimpleInfo.Read(ins, out mhSSimpleList);
        receiver.On_exploreMineResult(errorType, mhSSimpleList);
    }
    /// <summary>
    /// A long id, then two ints, num and type. For a payload of 55, 30 and 2, the receiver gets id
    /// 55, num 30 and type 2; type is a plain int here, not an enum.
    /// </summary>
    private static void __parse__On_getMineResourcesResutl(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int num = ins.ReadInt();
        int type = ins.ReadInt();
        receiver.On_getMineResourcesResutl(id, num, type);
    }
    /// <summary>
    /// The long id is read before the EServerErrorType, the opposite of
    /// On_releaseMineExploreProtectResult.
    /// </summary>
    private static void __parse__On_abortMineResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_abortMineResult(id, errorType);
    }
    /// <summary>
    /// A long id, a string name, then an EServerErrorType. The error code is read from wherever
    /// ReadString stops, so the string must be fully consumed first.
    /// </summary>
    private static void __parse__On_acceptInviteForMineHoleResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        string name = ins.ReadString();
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_acceptInviteForMineHoleResult(id, name, errorType);
    }
    /// <summary>
    /// An EServerErrorType, then a MineHoleInviteInfo. The invite info is decoded even when the
    /// code is not a success value.
    /// </summary>
    private static void __parse__On_inviteSharingMineHoleResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        MineHoleInviteInfo mhInviteInfo;MineHoleInviteInfo.Read(ins, out mhInviteInfo);
        receiver.On_inviteSharingMineHoleResult(errorType, mhInviteInfo);
    }
    /// <summary>
    /// A vectorMineHoleSimpleInfo, then a PlayerManageMineHoleInfo. The second type is also the
    /// whole payload of On_updateMineHoleManageInfo.
    /// </summary>
    private static void __parse__On_sendServerMineHoleListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleSimpleInfo mhSimpleList;vectorMineHoleSimpleInfo.Read(ins, out mhSimpleList);
        PlayerManageMineHoleInfo managerMineInfo;PlayerManageMineHoleInfo.Read(ins, out managerMineInfo);
        receiver.On_sendServerMineHoleListResult(mhSimpleList, managerMineInfo);
    }
    /// <summary>
    /// A vectorInt comes first and the EServerErrorType last. This order differs from most results
    /// in this class, where the code leads.
    /// </summary>
    private static void __parse__On_EquipAssitantCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt plantArray;vectorInt.Read(ins, out plantArray);
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_EquipAssitantCardResult(plantArray, errorType);
    }
    /// <summary>
    /// A long id, then an int index. For 9 then 2, the receiver gets id 9 and index 2.
    /// </summary>
    private static void __parse__On_updateMineLife(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int index = ins.ReadInt();
        receiver.On_updateMineLife(id, index);
    }
    /// <summary>
    /// A mineOperateType, decoded by its own Read, then a MineHoleSimpleInfo. The mine handlers use
    /// this operation type; the expedition handlers use EOpreateType.
    /// </summary>
    private static void __parse__On_updateMineHoleSimpleInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mineOperateType operateType;mineOperateType.Read(ins, out operateType);
        MineHoleSimpleInfo mhSimpleInfo;MineHoleSimpleInfo.Read(ins, out mhSimpleInfo);
        receiver.On_updateMineHoleSimpleInfo(operateType, mhSimpleInfo);
    }
    /// <summary>
    /// One PlayerManageMineHoleInfo. It is the same type that On_sendServerMineHoleListResult reads
    /// as its second field.
    /// </summary>
    private static void __parse__On_updateMineHoleManageInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        PlayerManageMineHoleInfo pManageInfo;PlayerManageMineHoleInfo.Read(ins, out pManageInfo);
        receiver.On_updateMineHoleManageInfo(pManageInfo);
    }
    /// <summary>
    /// One vectorMineHoleInviteInfo. On_RecvNewMineInvite reads the same vector type under a
    /// different method id.
    /// </summary>
    private static void __parse__On_sendMyMineHoleInviteInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleInviteInfo mHInfoList;vectorMineHoleInviteInfo.Read(ins, out mHInfoList);
        receiver.On_sendMyMineHoleInviteInfoList(mHInfoList);
    }
    /// <summary>
    /// One vectorMineHoleSimpleInfo, the same type that On_exploreMineResult reads after its code.
    /// </summary>
    private static void __parse__On_sendMyAssistantMineInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleSimpleInfo mHSimpleList;vectorMineHoleSimpleInfo.Read(ins, out mHSimpleList);
        receiver.On_sendMyAssistantMineInfoList(mHSimpleList);
    }
    /// <summary>
    /// A single MineHoleSimpleInfo. On_updateMineHoleSimpleInfo reads the same type but puts an
    /// operation type in front of it.
    /// </summary>
    private static void __parse__On_updateMyAssistantMineInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MineHoleSimpleInfo mhSimpleInfo;MineHoleSimpleInfo.Read(ins, out mhSimpleInfo);
        receiver.On_updateMyAssistantMineInfo(mhSimpleInfo);
    }
    /// <summary>
    /// A single MineHoleInviteInfo with no preceding code, unlike On_inviteSharingMineHoleResult.
    /// </summary>
    private static void __parse__On_updateMineInviteInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MineHoleInviteInfo mhInviteInfo;MineHoleInviteInfo.Read(ins, out mhInviteInfo);
        receiver.On_updateMineInviteInfo(mhInviteInfo);
    }
    /// <summary>
    /// One vectorMineHoleInviteInfo, the same layout as On_sendMyMineHoleInviteInfoList. Only the
    /// method id decides which receiver method runs.
    /// </summary>
    private static void __parse__On_RecvNewMineInvite(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleInviteInfo mhInviteInfoList;vectorMineHoleInviteInfo.Read(ins, out mhInviteInfoList);
        receiver.On_RecvNewMineInvite(mhInviteInfoList);
    }
    /// <summary>
    /// An EServerErrorType, then a MineHoleSimpleInfo. The blank line before the closing brace has
    /// no effect on decoding.
    /// </summary>
    private static void __parse__On_requestMineInviterdetailsAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errType;EServerErrorType.Read(ins, out errType);
        MineHoleSimpleInfo mhSimpleInfo;MineHoleSimpleInfo.Read(ins, out mhSimpleInfo);
        receiver.On_requestMineInviterdetailsAck(errType, mhSimpleInfo);

    }
    /// <summary>
    /// A long id, then an int status. The status is a plain int, not an enum type, so the receiver
    /// gets the raw number.
    /// </summary>
    private static void __parse__On_requestMineHoleStatusResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int status = ins.ReadInt();
        receiver.On_requestMineHoleStatusResult(id, status);
    }
    /// <summary>
    /// A vectorInt pushList, then the EServerErrorType as the trailing field.
    /// </summary>
    private static void __parse__On_selectPushNumAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt pushList;vectorInt.Read(ins, out pushList);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_selectPushNumAck(pushList, result);
    }
    /// <summary>
    /// One vectorInt, forwarded as numList. This is the same vector type that On_selectPushNumAck
    /// reads before its code.
    /// </summary>
    private static void __parse__On_UpdatePushNotificationNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt numList;vectorInt.Read(ins, out numList);
        receiver.On_UpdatePushNotificationNum(numList);
    }
    /// <summary>
    /// Error-only reply. Nothing beyond the code is decoded.
    /// </summary>
    private static void __parse__On_ExchangeExpCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ExchangeExpCardResult(err);
    }
    /// <summary>
    /// One int, forwarded as num. No bounds are applied here.
    /// </summary>
    private static void __parse__On_GetMaxHopeBuyNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int num = ins.ReadInt();
        receiver.On_GetMaxHopeBuyNumResult(num);
    }
    /// <summary>
    /// One ActivityRecMap. On_GetActivityDataResult reads the same type as its third field.
    /// </summary>
    private static void __parse__On_UpdateActivityRecData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
            ActivityRecMap activityRecord;ActivityRecMap.Read(ins, out activityRecord);
            receiver.On_UpdateActivityRecData(activityRecord);
    }
    /// <summary>
    /// Reads a uint remain_cold_ts, an int refresh_cost, an int remain_refresh_num, a bool bforce
    /// and a vectorShopItems, in that order. The refresh_succeed handler and the request and
    /// refresh success handlers of the LostIsland, RaidBoss, Vip and Guild shops use this same
    /// five-field layout, ten handlers in all, so a sender-side change has to be mirrored in each.
    /// For 3600, 20, 2, false, the receiver gets those values in the same positions.
    /// </summary>
    private static void __parse__On_ArenaPvpShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_ArenaPvpShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only, a local named err. The four shop families below repeat this failure shape for
    /// request, refresh and buy.
    /// </summary>
    private static void __parse__On_ArenaPvpShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ArenaPvpShop_request_failed(err);
    }
    /// <summary>
    /// The same five-field layout as the request success handler above, delivered to the refresh
    /// receiver method.
    /// </summary>
    private static void __parse__On_ArenaPvpShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_ArenaPvpShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the refresh. No shop data is read on this path.
    /// </summary>
    private static void __parse__On_ArenaPvpShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ArenaPvpShop_refresh_failed(err);
    }
    /// <summary>
    /// Three ints: index, new_buy_count, consume_currency. The buy success handlers of the other
    /// four shops use this same layout. For 1, 2 and 150, the receiver gets index 1, new_buy_count
    /// 2 and consume_currency 150.
    /// </summary>
    private static void __parse__On_ArenaPvpShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_ArenaPvpShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    /// <summary>
    /// Error-only failure for a purchase.
    /// </summary>
    private static void __parse__On_ArenaPvpShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_ArenaPvpShop_buy_failed(err);
    }
    /// <summary>
    /// The same five-field shop layout as the ArenaPvpShop request reply: uint, int, int, bool,
    /// vectorShopItems.
    /// </summary>
    private static void __parse__On_LostIslandShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_LostIslandShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the LostIslandShop request.
    /// </summary>
    private static void __parse__On_LostIslandShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_LostIslandShop_request_failed(err);
    }
    /// <summary>
    /// Five fields in the shared shop order. The bool bforce is read just before the vector, so the
    /// vector's Read starts right after it.
    /// </summary>
    private static void __parse__On_LostIslandShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_LostIslandShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the LostIslandShop refresh.
    /// </summary>
    private static void __parse__On_LostIslandShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_LostIslandShop_refresh_failed(err);
    }
    /// <summary>
    /// Three ints in the shared buy order. All three have the same type, so a reordering would not
    /// be caught when decoding.
    /// </summary>
    private static void __parse__On_LostIslandShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_LostIslandShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    /// <summary>
    /// Error-only failure for a LostIslandShop purchase.
    /// </summary>
    private static void __parse__On_LostIslandShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_LostIslandShop_buy_failed(err);
    }
    /// <summary>
    /// Shared five-field shop layout, delivered to the RaidBossShop request receiver method.
    /// </summary>
    private static void __parse__On_RaidBossShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_RaidBossShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the RaidBossShop request.
    /// </summary>
    private static void __parse__On_RaidBossShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_RaidBossShop_request_failed(err);
    }
    /// <summary>
    /// Shared five-field layout again. remain_cold_ts is the only unsigned field in it.
    /// </summary>
    private static void __parse__On_RaidBossShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_RaidBossShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the RaidBossShop refresh.
    /// </summary>
    private static void __parse__On_RaidBossShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_RaidBossShop_refresh_failed(err);
    }
    /// <summary>
    /// Three ints: index, new_buy_count, consume_currency. With 0, 1 and 40, the receiver gets
    /// index 0, new_buy_count 1 and consume_currency 40.
    /// </summary>
    private static void __parse__On_RaidBossShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_RaidBossShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    /// <summary>
    /// Error-only failure for a RaidBossShop purchase.
    /// </summary>
    private static void __parse__On_RaidBossShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_RaidBossShop_buy_failed(err);
    }
    /// <summary>
    /// Shared five-field shop layout, delivered to the VipShop request receiver method.
    /// </summary>
    private static void __parse__On_VipShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_VipShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the VipShop request.
    /// </summary>
    private static void __parse__On_VipShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_VipShop_request_failed(err);
    }
    /// <summary>
    /// Shared five-field layout for the VipShop refresh success reply.
    /// </summary>
    private static void __parse__On_VipShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_VipShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the VipShop refresh.
    /// </summary>
    private static void __parse__On_VipShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_VipShop_refresh_failed(err);
    }
    /// <summary>
    /// Three ints in the shared buy order, delivered to the VipShop receiver method.
    /// </summary>
    private static void __parse__On_VipShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_VipShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    /// <summary>
    /// Error-only failure for a VipShop purchase.
    /// </summary>
    private static void __parse__On_VipShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_VipShop_buy_failed(err);
    }
    /// <summary>
    /// Shared five-field shop layout for the GuildShop request. It is the last of the ten handlers
    /// that use it.
    /// </summary>
    private static void __parse__On_GuildShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_GuildShop_request_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the GuildShop request.
    /// </summary>
    private static void __parse__On_GuildShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildShop_request_failed(err);
    }
    /// <summary>
    /// Shared five-field layout for the GuildShop refresh success reply.
    /// </summary>
    private static void __parse__On_GuildShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        int refresh_cost = ins.ReadInt();
        int remain_refresh_num = ins.ReadInt();
        bool bforce = ins.ReadBool();
        vectorShopItems shop_item;vectorShopItems.Read(ins, out shop_item);
        receiver.On_GuildShop_refresh_succeed(remain_cold_ts, refresh_cost, remain_refresh_num, bforce, shop_item);
    }
    /// <summary>
    /// Error-only failure for the GuildShop refresh.
    /// </summary>
    private static void __parse__On_GuildShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildShop_refresh_failed(err);
    }
    /// <summary>
    /// Three ints in the shared buy order for the GuildShop.
    /// </summary>
    private static void __parse__On_GuildShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int index = ins.ReadInt();
        int new_buy_count = ins.ReadInt();
        int consume_currency = ins.ReadInt();
        receiver.On_GuildShop_buy_succeed(index, new_buy_count, consume_currency);
    }
    /// <summary>
    /// Error-only failure for a GuildShop purchase.
    /// </summary>
    private static void __parse__On_GuildShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_GuildShop_buy_failed(err);
    }
    /// <summary>
    /// Only a uint remain_cold_ts and a MapEventShop are read. Unlike the five-field request layout
    /// of the other shops, there is no refresh cost, remaining count or bforce flag, and the items
    /// arrive as a map, not a vectorShopItems.
    /// </summary>
    private static void __parse__On_EventShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint remain_cold_ts = ins.ReadUint();
        MapEventShop items;MapEventShop.Read(ins, out items);
        receiver.On_EventShop_request_succeed(remain_cold_ts, items);
    }
    /// <summary>
    /// Error-only failure for the EventShop request.
    /// </summary>
    private static void __parse__On_EventShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType err;EServerErrorType.Read(ins, out err);
        receiver.On_EventShop_request_failed(err);
    }
    /// <summary>
    /// An EServerErrorType, then an SFriendInfo. The friend info is decoded whatever the code is.
    /// </summary>
    private static void __parse__On_AcceptFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        SFriendInfo friendInfo;SFriendInfo.Read(ins, out friendInfo);
        receiver.On_AcceptFriendResult(result, friendInfo);
    }
    /// <summary>
    /// A long missionDBID, then an EServerErrorType. On_CancelMissionResult and
    /// On_CommitMissionResult share this layout.
    /// </summary>
    private static void __parse__On_AcceptMissionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long missionDBID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_AcceptMissionResult(missionDBID, result);
    }
    /// <summary>
    /// One SFriendInfo, the same type that On_AcceptFriendResult reads after its code.
    /// </summary>
    private static void __parse__On_AddFriendNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendInfo friendInfo;SFriendInfo.Read(ins, out friendInfo);
        receiver.On_AddFriendNotify(friendInfo);
    }
    /// <summary>
    /// An SFriendApplyInfo comes first and the EServerErrorType last, the opposite order to
    /// On_AcceptFriendResult. On_GetCharInfoByNicknameResult uses this same order.
    /// </summary>
    private static void __parse__On_ApplyFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo applyInfo;SFriendApplyInfo.Read(ins, out applyInfo);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_ApplyFriendResult(applyInfo, result);
    }
    /// <summary>
    /// An EServerErrorType, a byte srcbagID, a uint srcslot and an int skillID, the same widths and
    /// order as On_LevelUpSkillResult. The byte and uint must keep their widths for skillID to be
    /// read from the right place.
    /// </summary>
    private static void __parse__On_AutoLevelUpSkillResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        byte srcbagID = ins.ReadByte();
        uint srcslot = ins.ReadUint();
        int skillID = ins.ReadInt();
        receiver.On_AutoLevelUpSkillResult(result, srcbagID, srcslot, skillID);
    }
    /// <summary>
    /// One long, forwarded as bossDBID.
    /// </summary>
    private static void __parse__On_BossOverNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long bossDBID = ins.ReadLong();
        receiver.On_BossOverNotify(bossDBID);
    }
    /// <summary>
    /// Reads an EServerErrorType, a vectorInt shoplist, an int state, an int refreshGold, then a
    /// ulong freshTime through ReadUint64. Here state is read as int, while the Lost, Pvp and VIP
    /// shop result handlers read state with ReadUint64.
    /// </summary>
    private static void __parse__On_BossShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        vectorInt shoplist;vectorInt.Read(ins, out shoplist);
        int state = ins.ReadInt();
        int refreshGold = ins.ReadInt();
        ulong freshTime = ins.ReadUint64();
        receiver.On_BossShopResult(reason, shoplist, state, refreshGold, freshTime);
    }
    /// <summary>
    /// An int bossLeftNum, then the EServerErrorType. For 3 followed by the code, the receiver gets
    /// bossLeftNum 3 and that code. On_BuyPvpNumResult has the same layout.
    /// </summary>
    private static void __parse__On_BuyBossNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int bossLeftNum = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_BuyBossNumResult(bossLeftNum, result);
    }
    /// <summary>
    /// An EServerErrorType, then an SBuyCoinData for a single purchase.
    /// </summary>
    private static void __parse__On_BuyCoinResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        SBuyCoinData buyData;SBuyCoinData.Read(ins, out buyData);
        receiver.On_BuyCoinResult(result, buyData);
    }
    /// <summary>
    /// An EServerErrorType, then a vectorBuyCoinData. This differs from On_BuyCoinResult only in
    /// carrying a vector instead of one SBuyCoinData.
    /// </summary>
    private static void __parse__On_BuyCoinSupperResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        vectorBuyCoinData buyDataVec;vectorBuyCoinData.Read(ins, out buyDataVec);
        receiver.On_BuyCoinSupperResult(result, buyDataVec);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_BuyFreeVIPResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_BuyFreeVIPResult(result);
    }
    /// <summary>
    /// Error-only reply, named result like the other buy results around it.
    /// </summary>
    private static void __parse__On_BuyHopeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_BuyHopeResult(result);
    }
    /// <summary>
    /// Error-only reply, named reason, as in the shop purchase results.
    /// </summary>
    private static void __parse__On_BuyItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_BuyItemResult(reason);
    }
    /// <summary>
    /// An int isRare, an SBuyItemInfo and a VecItemInfoSimple. isRare is passed as an int, not a
    /// bool, so the receiver gets the raw value. On_BuyShopCardBagForFreeAck has the same last two
    /// fields.
    /// </summary>
    private static void __parse__On_BuyItemSuccAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int isRare = ins.ReadInt();
        SBuyItemInfo info;SBuyItemInfo.Read(ins, out info);
        VecItemInfoSimple cardVec;VecItemInfoSimple.Read(ins, out cardVec);
        receiver.On_BuyItemSuccAck(isRare, info, cardVec);
    }
    /// <summary>
    /// Error-only reply for a lost shop purchase.
    /// </summary>
    private static void __parse__On_BuyLostShopItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_BuyLostShopItemResult(reason);
    }
    /// <summary>
    /// An int pvpLeftNum, then the EServerErrorType, the same layout as On_BuyBossNumResult.
    /// </summary>
    private static void __parse__On_BuyPvpNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int pvpLeftNum = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_BuyPvpNumResult(pvpLeftNum, result);
    }
    /// <summary>
    /// Error-only reply for a PvP shop purchase.
    /// </summary>
    private static void __parse__On_BuyPvpShopItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_BuyPvpShopItemResult(reason);
    }
    /// <summary>
    /// An int shopType, an SBuyItemInfo and a VecItemInfoSimple. Only the first field's name
    /// differs from On_BuyItemSuccAck; the wire types are the same.
    /// </summary>
    private static void __parse__On_BuyShopCardBagForFreeAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int shopType = ins.ReadInt();
        SBuyItemInfo info;SBuyItemInfo.Read(ins, out info);
        VecItemInfoSimple cardVec;VecItemInfoSimple.Read(ins, out cardVec);
        receiver.On_BuyShopCardBagForFreeAck(shopType, info, cardVec);
    }
    /// <summary>
    /// An EServerErrorType, then an int pointNum. The count is read even when the code is not a
    /// success value.
    /// </summary>
    private static void __parse__On_BuySkillPointResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        int pointNum = ins.ReadInt();
        receiver.On_BuySkillPointResult(result, pointNum);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_BuySweepTicketResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_BuySweepTicketResult(result);
    }
    /// <summary>
    /// An int month comes before the EServerErrorType. For 1 followed by the code, the receiver
    /// gets month 1.
    /// </summary>
    private static void __parse__On_BuyVIPResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int month = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_BuyVIPResult(month, result);
    }
    /// <summary>
    /// Error-only reply for a VIP shop purchase.
    /// </summary>
    private static void __parse__On_BuyVIPShopItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_BuyVIPShopItemResult(reason);
    }
    /// <summary>
    /// A long missionDBID, then an EServerErrorType, the same as On_AcceptMissionResult.
    /// </summary>
    private static void __parse__On_CancelMissionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long missionDBID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_CancelMissionResult(missionDBID, result);
    }
    /// <summary>
    /// Error-only reply, decoded into a local named reason.
    /// </summary>
    private static void __parse__On_ChatFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_ChatFailed(reason);
    }
    /// <summary>
    /// An EChatType, then two strings: senderName, then chatMsg. Both are strings, so the order
    /// alone tells them apart; each ReadString must stop exactly where the next one starts.
    /// </summary>
    private static void __parse__On_ChatResponse(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EChatType chatType;EChatType.Read(ins, out chatType);
        string senderName = ins.ReadString();
        string chatMsg = ins.ReadString();
        receiver.On_ChatResponse(chatType, senderName, chatMsg);
    }
    /// <summary>
    /// No payload. The receiver is called with no arguments and ins is not read.
    /// </summary>
    private static void __parse__On_ClearOneDayDataNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_ClearOneDayDataNotify();
    }
    /// <summary>
    /// An int missionID, then an EServerErrorType. The id here is an int, while
    /// On_CommitMissionResult reads its mission id as a long.
    /// </summary>
    private static void __parse__On_CommitMissionAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int missionID = ins.ReadInt();
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_CommitMissionAck(missionID, reason);
    }
    /// <summary>
    /// A long missionDBID, then the code, the third handler with this mission result layout.
    /// </summary>
    private static void __parse__On_CommitMissionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long missionDBID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_CommitMissionResult(missionDBID, result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_CreateBossRevengeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_CreateBossRevengeResult(result);
    }
    /// <summary>
    /// Error-only reply with the same layout as the boss revenge and guild boss creation results.
    /// </summary>
    private static void __parse__On_CreateFriendBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_CreateFriendBossResult(result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_CreateGuildBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_CreateGuildBossResult(result);
    }
    /// <summary>
    /// A vectorItemInfos comes first and the EServerErrorType after it. The vector is fully read
    /// before the code.
    /// </summary>
    private static void __parse__On_CreateIslandGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorItemInfos cardVec;vectorItemInfos.Read(ins, out cardVec);
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_CreateIslandGameResult(cardVec, reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_CreateMineHolePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_CreateMineHolePvPGameResult(result);
    }
    /// <summary>
    /// Error-only reply, named errType.
    /// </summary>
    private static void __parse__On_CreateMissionGameFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errType;EServerErrorType.Read(ins, out errType);
        receiver.On_CreateMissionGameFailed(errType);
    }
    /// <summary>
    /// One int, mapID. The success form carries the map id instead of a code.
    /// </summary>
    private static void __parse__On_CreateMissionGameOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int mapID = ins.ReadInt();
        receiver.On_CreateMissionGameOK(mapID);
    }
    /// <summary>
    /// Error-only reply, named reason.
    /// </summary>
    private static void __parse__On_CreatePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_CreatePvPGameResult(reason);
    }
    /// <summary>
    /// Error-only reply for the small game creation.
    /// </summary>
    private static void __parse__On_CreateSmallGameFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_CreateSmallGameFailed(reason);
    }
    /// <summary>
    /// A vectorInt cardList, an int ticketID, then an ESmallGameType. The enum is read last, after
    /// the vector and the int.
    /// </summary>
    private static void __parse__On_CreateSmallGameOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt cardList;vectorInt.Read(ins, out cardList);
        int ticketID = ins.ReadInt();
        ESmallGameType gametype;ESmallGameType.Read(ins, out gametype);
        receiver.On_CreateSmallGameOK(cardList, ticketID, gametype);
    }
    /// <summary>
    /// One long, forwarded as ID.
    /// </summary>
    private static void __parse__On_DelAttackBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long ID = ins.ReadLong();
        receiver.On_DelAttackBattlefieldReport(ID);
    }
    /// <summary>
    /// One long, the same layout as the attack report deletion above.
    /// </summary>
    private static void __parse__On_DelDefenceBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long ID = ins.ReadLong();
        receiver.On_DelDefenceBattlefieldReport(ID);
    }
    /// <summary>
    /// An EServerErrorType, an int mailType, then a vectorUint64 of mail ids. On_DeleteMailResult
    /// has the same first and last fields but no mailType.
    /// </summary>
    private static void __parse__On_DeleteAllMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        int mailType = ins.ReadInt();
        vectorUint64 mailIDVec;vectorUint64.Read(ins, out mailIDVec);
        receiver.On_DeleteAllMailResult(result, mailType, mailIDVec);
    }
    /// <summary>
    /// One string, forwarded as account.
    /// </summary>
    private static void __parse__On_DeleteFriendAppyNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string account = ins.ReadString();
        receiver.On_DeleteFriendAppyNotify(account);
    }
    /// <summary>
    /// One string account, the same layout as the apply deletion notify above.
    /// </summary>
    private static void __parse__On_DeleteFriendNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string account = ins.ReadString();
        receiver.On_DeleteFriendNotify(account);
    }
    /// <summary>
    /// A string account, then an EServerErrorType. The code is read from where ReadString ends.
    /// </summary>
    private static void __parse__On_DeleteFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string account = ins.ReadString();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_DeleteFriendResult(account, result);
    }
    /// <summary>
    /// An EServerErrorType, then a vectorUint64 of mail ids. It matches On_DeleteAllMailResult
    /// without the int mailType.
    /// </summary>
    private static void __parse__On_DeleteMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        vectorUint64 mailIDVec;vectorUint64.Read(ins, out mailIDVec);
        receiver.On_DeleteMailResult(result, mailIDVec);
    }
    /// <summary>
    /// Two ints, endFlag then rewardID. For 1 and 300, the receiver gets endFlag 1 and rewardID
    /// 300.
    /// </summary>
    private static void __parse__On_EndSmallGame(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int endFlag = ins.ReadInt();
        int rewardID = ins.ReadInt();
        receiver.On_EndSmallGame(endFlag, rewardID);
    }
    /// <summary>
    /// An int desEquipID, a long EquipUUID, then the EServerErrorType. The long sits between the
    /// int and the enum, so its width decides where the code is read from.
    /// </summary>
    private static void __parse__On_EquipComposeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int desEquipID = ins.ReadInt();
        long EquipUUID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_EquipComposeResult(desEquipID, EquipUUID, result);
    }
    /// <summary>
    /// An int bagID, an int slot, an int equipID, a mapIntInt and an EServerErrorType. bagID and
    /// slot are ints here, while On_NotifyItemDestroy reads a bag id as a byte and a slot as a
    /// uint.
    /// </summary>
    private static void __parse__On_EquipSplitResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int bagID = ins.ReadInt();
        int slot = ins.ReadInt();
        int equipID = ins.ReadInt();
        mapIntInt dstMaterialMap;mapIntInt.Read(ins, out dstMaterialMap);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_EquipSplitResult(bagID, slot, equipID, dstMaterialMap, result);
    }
    /// <summary>
    /// Error-only, decoded into a local named errorIndex.
    /// </summary>
    private static void __parse__On_EventShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_EventShop_buy_failed(errorIndex);
    }
    /// <summary>
    /// Four ints: Postion, Id, BuyCount, GlobalBuyCount. For 2, 501, 1 and 90, the receiver gets
    /// Postion 2, Id 501, BuyCount 1 and GlobalBuyCount 90.
    /// </summary>
    private static void __parse__On_EventShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int Postion = ins.ReadInt();
        int Id = ins.ReadInt();
        int BuyCount = ins.ReadInt();
        int GlobalBuyCount = ins.ReadInt();
        receiver.On_EventShop_buy_succeed(Postion, Id, BuyCount, GlobalBuyCount);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_EvolveCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_EvolveCardResult(reason);
    }
    /// <summary>
    /// An EServerErrorType, a byte srcbagID, a uint srcslot and an int equipslot, the same layout
    /// as On_LevelupEquipResult.
    /// </summary>
    private static void __parse__On_EvolveEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        byte srcbagID = ins.ReadByte();
        uint srcslot = ins.ReadUint();
        int equipslot = ins.ReadInt();
        receiver.On_EvolveEquipResult(reason, srcbagID, srcslot, equipslot);
    }
    /// <summary>
    /// An EServerErrorType, then an int cardID.
    /// </summary>
    private static void __parse__On_ExchangeSuperRareCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        int cardID = ins.ReadInt();
        receiver.On_ExchangeSuperRareCardResult(result, cardID);
    }
    /// <summary>
    /// An EServerErrorType, then an EExtendType. Both are decoded by their own static Read, the
    /// code first.
    /// </summary>
    private static void __parse__On_ExtendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        EExtendType extendtype;EExtendType.Read(ins, out extendtype);
        receiver.On_ExtendResult(result, extendtype);
    }
    /// <summary>
    /// Error-only. The Fight5 failure handlers all use this one-field layout with a local named
    /// errorIndex.
    /// </summary>
    private static void __parse__On_Fight5_BuyFightCount_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_BuyFightCount_request_failed(errorIndex);
    }
    /// <summary>
    /// An int CanFightCount, then a uint NextAddFightCountTime. On_Fight5_FightCount_Notify and the
    /// UseHopeExchangeAttackCount success handler share this layout.
    /// </summary>
    private static void __parse__On_Fight5_BuyFightCount_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int CanFightCount = ins.ReadInt();
        uint NextAddFightCountTime = ins.ReadUint();
        receiver.On_Fight5_BuyFightCount_request_succeed(CanFightCount, NextAddFightCountTime);
    }
    /// <summary>
    /// Error-only failure for ClearFight.
    /// </summary>
    private static void __parse__On_Fight5_ClearFight_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_ClearFight_request_failed(errorIndex);
    }
    /// <summary>
    /// An int Type, then a Fight5_Data. The data struct starts right after the int.
    /// </summary>
    private static void __parse__On_Fight5_ClearFight_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int Type = ins.ReadInt();
        Fight5_Data Data;Fight5_Data.Read(ins, out Data);
        receiver.On_Fight5_ClearFight_request_succeed(Type, Data);
    }
    /// <summary>
    /// Error-only failure for the Fight5 data request.
    /// </summary>
    private static void __parse__On_Fight5_Data_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_Data_request_failed(errorIndex);
    }
    /// <summary>
    /// One Fight5_Data, the same struct that the ClearFight and SelectBaseScore success handlers
    /// read after their leading int.
    /// </summary>
    private static void __parse__On_Fight5_Data_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        Fight5_Data Data;Fight5_Data.Read(ins, out Data);
        receiver.On_Fight5_Data_request_succeed(Data);
    }
    /// <summary>
    /// An int count, then a uint time, the same two fields as the BuyFightCount success reply.
    /// </summary>
    private static void __parse__On_Fight5_FightCount_Notify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int CanFightCount = ins.ReadInt();
        uint NextAddFightCountTime = ins.ReadUint();
        receiver.On_Fight5_FightCount_Notify(CanFightCount, NextAddFightCountTime);
    }
    /// <summary>
    /// Three ints: Round, BeforeScore, NowScore. For 3, 120 and 100, the receiver gets Round 3,
    /// BeforeScore 120 and NowScore 100. On_Fight5_FightWin has the same layout.
    /// </summary>
    private static void __parse__On_Fight5_FightLose(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int Round = ins.ReadInt();
        int BeforeScore = ins.ReadInt();
        int NowScore = ins.ReadInt();
        receiver.On_Fight5_FightLose(Round, BeforeScore, NowScore);
    }
    /// <summary>
    /// The same three-int layout as On_Fight5_FightLose. Only the method id decides between win and
    /// lose.
    /// </summary>
    private static void __parse__On_Fight5_FightWin(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int Round = ins.ReadInt();
        int BeforeScore = ins.ReadInt();
        int NowScore = ins.ReadInt();
        receiver.On_Fight5_FightWin(Round, BeforeScore, NowScore);
    }
    /// <summary>
    /// Error-only failure for the today rankings request.
    /// </summary>
    private static void __parse__On_Fight5_GetTodayRankings_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_GetTodayRankings_request_failed(errorIndex);
    }
    /// <summary>
    /// One vectorFight5_RankingsList, forwarded as TodayRankingsList.
    /// </summary>
    private static void __parse__On_Fight5_GetTodayRankings_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorFight5_RankingsList TodayRankingsList;vectorFight5_RankingsList.Read(ins, out TodayRankingsList);
        receiver.On_Fight5_GetTodayRankings_request_succeed(TodayRankingsList);
    }
    /// <summary>
    /// Error-only failure for the world rankings request.
    /// </summary>
    private static void __parse__On_Fight5_GetWorldRankings_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_GetWorldRankings_request_failed(errorIndex);
    }
    /// <summary>
    /// One vectorFight5_RankingsList, the same type as the today rankings reply. The local keeps
    /// the name TodayRankingsList.
    /// </summary>
    private static void __parse__On_Fight5_GetWorldRankings_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorFight5_RankingsList TodayRankingsList;vectorFight5_RankingsList.Read(ins, out TodayRankingsList);
        receiver.On_Fight5_GetWorldRankings_request_succeed(TodayRankingsList);
    }
    /// <summary>
    /// One int, NowMoney.
    /// </summary>
    private static void __parse__On_Fight5_Money_Update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int NowMoney = ins.ReadInt();
        receiver.On_Fight5_Money_Update(NowMoney);
    }
    /// <summary>
    /// Error-only failure for opening a card.
    /// </summary>
    private static void __parse__On_Fight5_OpenCard_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_OpenCard_request_failed(errorIndex);
    }
    /// <summary>
    /// One int, CardPostion.
    /// </summary>
    private static void __parse__On_Fight5_OpenCard_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int CardPostion = ins.ReadInt();
        receiver.On_Fight5_OpenCard_request_succeed(CardPostion);
    }
    /// <summary>
    /// Error-only failure for refreshing rankings.
    /// </summary>
    private static void __parse__On_Fight5_RefreshRankings_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_RefreshRankings_request_failed(errorIndex);
    }
    /// <summary>
    /// Four ints, alternating rank and score: WorldRankings, WorldScore, TodayRankings, TodayScore.
    /// For 15, 800, 4 and 210, the receiver gets them in that order.
    /// </summary>
    private static void __parse__On_Fight5_RefreshRankings_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int WorldRankings = ins.ReadInt();
        int WorldScore = ins.ReadInt();
        int TodayRankings = ins.ReadInt();
        int TodayScore = ins.ReadInt();
        receiver.On_Fight5_RefreshRankings_request_succeed(WorldRankings, WorldScore, TodayRankings, TodayScore);
    }
    /// <summary>
    /// Error-only failure for selecting a base score.
    /// </summary>
    private static void __parse__On_Fight5_SelectBaseScore_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_SelectBaseScore_request_failed(errorIndex);
    }
    /// <summary>
    /// An int LoseRound5BeforeInOnHour, then a Fight5_Data.
    /// </summary>
    private static void __parse__On_Fight5_SelectBaseScore_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int LoseRound5BeforeInOnHour = ins.ReadInt();
        Fight5_Data Data;Fight5_Data.Read(ins, out Data);
        receiver.On_Fight5_SelectBaseScore_request_succeed(LoseRound5BeforeInOnHour, Data);
    }
    /// <summary>
    /// Error-only failure for starting a fight.
    /// </summary>
    private static void __parse__On_Fight5_StartFight_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_StartFight_request_failed(errorIndex);
    }
    /// <summary>
    /// A Fight5_FightType, decoded by its own Read, then an int Postion.
    /// </summary>
    private static void __parse__On_Fight5_StartFight_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        Fight5_FightType FightType;Fight5_FightType.Read(ins, out FightType);
        int Postion = ins.ReadInt();
        receiver.On_Fight5_StartFight_request_succeed(FightType, Postion);
    }
    /// <summary>
    /// Four uints (StartTime, OverTime, ParzeStartTime, ParzeOverTime) are followed by an int
    /// FightCoin. The switch from uint to int happens only on the last field.
    /// </summary>
    private static void __parse__On_Fight5_Time(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint StartTime = ins.ReadUint();
        uint OverTime = ins.ReadUint();
        uint ParzeStartTime = ins.ReadUint();
        uint ParzeOverTime = ins.ReadUint();
        int FightCoin = ins.ReadInt();
        receiver.On_Fight5_Time(StartTime, OverTime, ParzeStartTime, ParzeOverTime, FightCoin);
    }
    /// <summary>
    /// Error-only failure for exchanging hope for attack count.
    /// </summary>
    private static void __parse__On_Fight5_UseHopeExchangeAttackCount_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_Fight5_UseHopeExchangeAttackCount_request_failed(errorIndex);
    }
    /// <summary>
    /// An int CanFightCount and a uint NextAddFightCountTime, the third Fight5 handler with this
    /// pair.
    /// </summary>
    private static void __parse__On_Fight5_UseHopeExchangeAttackCount_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int CanFightCount = ins.ReadInt();
        uint NextAddFightCountTime = ins.ReadUint();
        receiver.On_Fight5_UseHopeExchangeAttackCount_request_succeed(CanFightCount, NextAddFightCountTime);
    }
    /// <summary>
    /// A string account, then a bool isOnline read right after the string.
    /// </summary>
    private static void __parse__On_FriendOnlineNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string account = ins.ReadString();
        bool isOnline = ins.ReadBool();
        receiver.On_FriendOnlineNotify(account, isOnline);
    }
    /// <summary>
    /// An int DayID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_GetAccumulateRewardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int DayID = ins.ReadInt();
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_GetAccumulateRewardAck(DayID, reason);
    }
    /// <summary>
    /// Three maps read back to back: MapActivityControlData, MapActivityRewardData, ActivityRecMap.
    /// Each Read starts where the previous one stopped. ActivityRecMap is also the whole payload of
    /// On_UpdateActivityRecData.
    /// </summary>
    private static void __parse__On_GetActivityDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapActivityControlData controlData;MapActivityControlData.Read(ins, out controlData);
        MapActivityRewardData rewardMap;MapActivityRewardData.Read(ins, out rewardMap);
        ActivityRecMap activityRecMap;ActivityRecMap.Read(ins, out activityRecMap);
        receiver.On_GetActivityDataResult(controlData, rewardMap, activityRecMap);
    }
    /// <summary>
    /// An int acitivityID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_GetActivityRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int acitivityID = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetActivityRewardResult(acitivityID, result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_GetAllEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetAllEnergyResult(result);
    }
    /// <summary>
    /// Two SBossInfo values decoded by the same Read, curBoss first and nextBoss second. Both share
    /// a type, so order is the only difference between them.
    /// </summary>
    private static void __parse__On_GetBossListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo curBoss;SBossInfo.Read(ins, out curBoss);
        SBossInfo nextBoss;SBossInfo.Read(ins, out nextBoss);
        receiver.On_GetBossListResult(curBoss, nextBoss);
    }
    /// <summary>
    /// An int ID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_GetCardSetRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int ID = ins.ReadInt();
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_GetCardSetRewardResult(ID, reason);
    }
    /// <summary>
    /// An SFriendApplyInfo, then an EServerErrorType, the same layout as On_ApplyFriendResult.
    /// </summary>
    private static void __parse__On_GetCharInfoByNicknameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo charInfo;SFriendApplyInfo.Read(ins, out charInfo);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetCharInfoByNicknameResult(charInfo, result);
    }
    /// <summary>
    /// An EServerErrorType, an int ID, then a vectorInt itemVec.
    /// </summary>
    private static void __parse__On_GetDayOnlineRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        int ID = ins.ReadInt();
        vectorInt itemVec;vectorInt.Read(ins, out itemVec);
        receiver.On_GetDayOnlineRewardResult(result, ID, itemVec);
    }
    /// <summary>
    /// An int DayID, an EServerErrorType in the middle, then a vectorInt. The code sits between two
    /// payload fields here, unlike most results.
    /// </summary>
    private static void __parse__On_GetDayeRewardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int DayID = ins.ReadInt();
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        vectorInt itemIDVec;vectorInt.Read(ins, out itemIDVec);
        receiver.On_GetDayeRewardAck(DayID, reason, itemIDVec);
    }
    /// <summary>
    /// Three maps: mapBossInfo, mapInt64Int64 bossHPMap, mapInt64Int bossAttackNumMap. The last two
    /// differ only in value width, so they cannot be read in each other's place.
    /// </summary>
    private static void __parse__On_GetEliteBossListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapBossInfo bossMap;mapBossInfo.Read(ins, out bossMap);
        mapInt64Int64 bossHPMap;mapInt64Int64.Read(ins, out bossHPMap);
        mapInt64Int bossAttackNumMap;mapInt64Int.Read(ins, out bossAttackNumMap);
        receiver.On_GetEliteBossListResult(bossMap, bossHPMap, bossAttackNumMap);
    }
    /// <summary>
    /// A long playerID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_GetEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long playerID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetEnergyResult(playerID, result);
    }
    /// <summary>
    /// A MapVipFunctionMonthCard, then a mapIntInt getRecMap.
    /// </summary>
    private static void __parse__On_GetFunctionMonthCardDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapVipFunctionMonthCard FunctionMonthcardDataMap;MapVipFunctionMonthCard.Read(ins, out FunctionMonthcardDataMap);
        mapIntInt getRecMap;mapIntInt.Read(ins, out getRecMap);
        receiver.On_GetFunctionMonthCardDataResult(FunctionMonthcardDataMap, getRecMap);
    }
    /// <summary>
    /// An int itemID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_GetFunctionMonthCardRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int itemID = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetFunctionMonthCardRewardResult(itemID, result);
    }
    /// <summary>
    /// An SBossInfo, then an SPlayerBossInfo. The second type is also the whole payload of
    /// On_UpdatePlayerBossInfo.
    /// </summary>
    private static void __parse__On_GetGuildBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo bossInfo;SBossInfo.Read(ins, out bossInfo);
        SPlayerBossInfo playerBossInfo;SPlayerBossInfo.Read(ins, out playerBossInfo);
        receiver.On_GetGuildBossResult(bossInfo, playerBossInfo);
    }
    /// <summary>
    /// One MapPlayerHireCardInfo.
    /// </summary>
    private static void __parse__On_GetHireCardListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapPlayerHireCardInfo playerHireCardMap;MapPlayerHireCardInfo.Read(ins, out playerHireCardMap);
        receiver.On_GetHireCardListResult(playerHireCardMap);
    }
    /// <summary>
    /// An EServerErrorType, then a vectorRewardItems. The rewards are decoded whatever the code is.
    /// </summary>
    private static void __parse__On_GetIslandRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        vectorRewardItems rewardVec;vectorRewardItems.Read(ins, out rewardVec);
        receiver.On_GetIslandRewardResult(result, rewardVec);
    }
    /// <summary>
    /// One SLeaderBoardDetailInfo.
    /// </summary>
    private static void __parse__On_GetLeaderboardDetailInfoResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SLeaderBoardDetailInfo leaderboardDetailInfo;SLeaderBoardDetailInfo.Read(ins, out leaderboardDetailInfo);
        receiver.On_GetLeaderboardDetailInfoResult(leaderboardDetailInfo);
    }
    /// <summary>
    /// An int level, a vectorInt itemIDVec, then the EServerErrorType last.
    /// </summary>
    private static void __parse__On_GetLevelupRewardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int level = ins.ReadInt();
        vectorInt itemIDVec;vectorInt.Read(ins, out itemIDVec);
        EServerErrorType returnCode;EServerErrorType.Read(ins, out returnCode);
        receiver.On_GetLevelupRewardAck(level, itemIDVec, returnCode);
    }
    /// <summary>
    /// A long mailID, then an EServerErrorType. On_GetMailAllResult has the same layout.
    /// </summary>
    private static void __parse__On_GetMailAllItemsResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long mailID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetMailAllItemsResult(mailID, result);
    }
    /// <summary>
    /// The same long-then-code layout as On_GetMailAllItemsResult, delivered to a different
    /// receiver method.
    /// </summary>
    private static void __parse__On_GetMailAllResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long mailID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetMailAllResult(mailID, result);
    }
    /// <summary>
    /// An EServerErrorType, an int mapID, then an int rewardID.
    /// </summary>
    private static void __parse__On_GetMapStarRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        int mapID = ins.ReadInt();
        int rewardID = ins.ReadInt();
        receiver.On_GetMapStarRewardResult(result, mapID, rewardID);
    }
    /// <summary>
    /// One MapHireCardInfo.
    /// </summary>
    private static void __parse__On_GetPlayerHireCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapHireCardInfo playerHireCards;MapHireCardInfo.Read(ins, out playerHireCards);
        receiver.On_GetPlayerHireCardResult(playerHireCards);
    }
    /// <summary>
    /// One vectorMailInfos, the same type that On_RecvNewMail reads.
    /// </summary>
    private static void __parse__On_GetPlayerMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMailInfos vectorMailInfo;vectorMailInfos.Read(ins, out vectorMailInfo);
        receiver.On_GetPlayerMailResult(vectorMailInfo);
    }
    /// <summary>
    /// One MapGuildMemberUseInfo.
    /// </summary>
    private static void __parse__On_GetPlayerUseCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapGuildMemberUseInfo playerUseMap;MapGuildMemberUseInfo.Read(ins, out playerUseMap);
        receiver.On_GetPlayerUseCardResult(playerUseMap);
    }
    /// <summary>
    /// One SPveMapCount.
    /// </summary>
    private static void __parse__On_GetPveMapCountInfoResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPveMapCount pveMapCountInfo;SPveMapCount.Read(ins, out pveMapCountInfo);
        receiver.On_GetPveMapCountInfoResult(pveMapCountInfo);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_GetPvpRankRwardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetPvpRankRwardResult(result);
    }
    /// <summary>
    /// One mapFriendApplyInfos, the same map type as the friend apply and be-apply lists.
    /// </summary>
    private static void __parse__On_GetRandFriendListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendApplyInfos friendMap;mapFriendApplyInfos.Read(ins, out friendMap);
        receiver.On_GetRandFriendListResult(friendMap);
    }
    /// <summary>
    /// One SRelationInfo.
    /// </summary>
    private static void __parse__On_GetRelationDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SRelationInfo relationData;SRelationInfo.Read(ins, out relationData);
        receiver.On_GetRelationDataResult(relationData);
    }
    /// <summary>
    /// An int timeSection, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_GetSendHopeEveryDayAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int timeSection = ins.ReadInt();
        EServerErrorType returnCode;EServerErrorType.Read(ins, out returnCode);
        receiver.On_GetSendHopeEveryDayAck(timeSection, returnCode);
    }
    /// <summary>
    /// An int dayID, an ESevenDaysBaseType, an int index, then an EServerErrorType. Two enum reads
    /// frame the int index, so each must consume exactly its own encoding.
    /// </summary>
    private static void __parse__On_GetSevenDaysRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int dayID = ins.ReadInt();
        ESevenDaysBaseType baseType;ESevenDaysBaseType.Read(ins, out baseType);
        int index = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GetSevenDaysRewardResult(dayID, baseType, index, result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_GiveAllEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GiveAllEnergyResult(result);
    }
    /// <summary>
    /// A long playerID, an int energy, then a long getTime. The int sits between the two longs.
    /// </summary>
    private static void __parse__On_GiveEnergyNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long playerID = ins.ReadLong();
        int energy = ins.ReadInt();
        long getTime = ins.ReadLong();
        receiver.On_GiveEnergyNotify(playerID, energy, getTime);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_GiveEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_GiveEnergyResult(result);
    }
    /// <summary>
    /// One long, ApplicantId.
    /// </summary>
    private static void __parse__On_GuildApplicantInvalid(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long ApplicantId = ins.ReadLong();
        receiver.On_GuildApplicantInvalid(ApplicantId);
    }
    /// <summary>
    /// One vectorGuildApplicantInfos.
    /// </summary>
    private static void __parse__On_GuildApplicantListResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildApplicantInfos ApplicantList;vectorGuildApplicantInfos.Read(ins, out ApplicantList);
        receiver.On_GuildApplicantListResults(ApplicantList);
    }
    /// <summary>
    /// Error-only. The guild handlers from here on use a local named errorIndex for their code.
    /// </summary>
    private static void __parse__On_GuildCreateFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildCreateFailed(errorIndex);
    }
    /// <summary>
    /// A GuildProperty, then a single GuildMemberInfo. On_GuildDataResults and On_GuildJoinPassed
    /// read a vectorGuildMemberInfos in this position instead.
    /// </summary>
    private static void __parse__On_GuildCreateSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildProperty SelfGuildInfo;GuildProperty.Read(ins, out SelfGuildInfo);
        GuildMemberInfo MemberData;GuildMemberInfo.Read(ins, out MemberData);
        receiver.On_GuildCreateSucceed(SelfGuildInfo, MemberData);
    }
    /// <summary>
    /// A GuildProperty, a vectorGuildMemberInfos, then a GuildFurnaceInfo held as GuildFuranceInfo.
    /// The furnace info comes after the whole member list.
    /// </summary>
    private static void __parse__On_GuildDataResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildProperty SelfGuildInfo;GuildProperty.Read(ins, out SelfGuildInfo);
        vectorGuildMemberInfos MemberDataInfos;vectorGuildMemberInfos.Read(ins, out MemberDataInfos);
        GuildFurnaceInfo GuildFuranceInfo;GuildFurnaceInfo.Read(ins, out GuildFuranceInfo);
        receiver.On_GuildDataResults(SelfGuildInfo, MemberDataInfos, GuildFuranceInfo);
    }
    /// <summary>
    /// One string, Desc.
    /// </summary>
    private static void __parse__On_GuildDescription_Update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string Desc = ins.ReadString();
        receiver.On_GuildDescription_Update(Desc);
    }
    /// <summary>
    /// Error-only failure for a gold donation.
    /// </summary>
    private static void __parse__On_GuildDonationGoldFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildDonationGoldFailed(errorIndex);
    }
    /// <summary>
    /// Two ints, Gold then GetDedicate. For 1000 and 10, the receiver gets Gold 1000 and
    /// GetDedicate 10.
    /// </summary>
    private static void __parse__On_GuildDonationGoldSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int Gold = ins.ReadInt();
        int GetDedicate = ins.ReadInt();
        receiver.On_GuildDonationGoldSucceed(Gold, GetDedicate);
    }
    /// <summary>
    /// An EServerErrorType, then two ints, BagId and SlotPostion. This failure handler carries data
    /// after the code, unlike the other guild donation failures.
    /// </summary>
    private static void __parse__On_GuildDonationItemFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        int BagId = ins.ReadInt();
        int SlotPostion = ins.ReadInt();
        receiver.On_GuildDonationItemFailed(errorIndex, BagId, SlotPostion);
    }
    /// <summary>
    /// One int, GetDedicate, and no donated amount.
    /// </summary>
    private static void __parse__On_GuildDonationItemSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int GetDedicate = ins.ReadInt();
        receiver.On_GuildDonationItemSucceed(GetDedicate);
    }
    /// <summary>
    /// Error-only failure for a money donation.
    /// </summary>
    private static void __parse__On_GuildDonationMoneyFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildDonationMoneyFailed(errorIndex);
    }
    /// <summary>
    /// Two ints, Money then GetDedicate, the same layout as the gold donation success reply.
    /// </summary>
    private static void __parse__On_GuildDonationMoneySucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int Money = ins.ReadInt();
        int GetDedicate = ins.ReadInt();
        receiver.On_GuildDonationMoneySucceed(Money, GetDedicate);
    }
    /// <summary>
    /// One vectorGuildDynamicInfos.
    /// </summary>
    private static void __parse__On_GuildDynamicResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildDynamicInfos Dynamic;vectorGuildDynamicInfos.Read(ins, out Dynamic);
        receiver.On_GuildDynamicResults(Dynamic);
    }
    /// <summary>
    /// Error-only failure for leaving the guild.
    /// </summary>
    private static void __parse__On_GuildExitFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildExitFailed(errorIndex);
    }
    /// <summary>
    /// No payload. The receiver is called without arguments.
    /// </summary>
    private static void __parse__On_GuildExitSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildExitSucceed();
    }
    /// <summary>
    /// Error-only failure for firing a member.
    /// </summary>
    private static void __parse__On_GuildFireFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildFireFailed(errorIndex);
    }
    /// <summary>
    /// One long, MemberId.
    /// </summary>
    private static void __parse__On_GuildFireSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        receiver.On_GuildFireSucceed(MemberId);
    }
    /// <summary>
    /// A vectorGuildPveProgress, a mapIntInt CompletePveMapId, then an int BuyGuildPveCount. The
    /// int comes after both collections.
    /// </summary>
    private static void __parse__On_GuildGetPveProgressSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildPveProgress DataArray;vectorGuildPveProgress.Read(ins, out DataArray);
        mapIntInt CompletePveMapId;mapIntInt.Read(ins, out CompletePveMapId);
        int BuyGuildPveCount = ins.ReadInt();
        receiver.On_GuildGetPveProgressSucceed(DataArray, CompletePveMapId, BuyGuildPveCount);
    }
    /// <summary>
    /// Error-only failure for joining a guild.
    /// </summary>
    private static void __parse__On_GuildJoinFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildJoinFailed(errorIndex);
    }
    /// <summary>
    /// One uint, Level. This is the only handler here that reads a guild join level;
    /// On_GuildSetJoinMinLevelSucceed carries none.
    /// </summary>
    private static void __parse__On_GuildJoinMinLevel_Update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint Level = ins.ReadUint();
        receiver.On_GuildJoinMinLevel_Update(Level);
    }
    /// <summary>
    /// Error-only failure for approving a join.
    /// </summary>
    private static void __parse__On_GuildJoinPassFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildJoinPassFailed(errorIndex);
    }
    /// <summary>
    /// One long, ObjectId.
    /// </summary>
    private static void __parse__On_GuildJoinPassSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long ObjectId = ins.ReadLong();
        receiver.On_GuildJoinPassSucceed(ObjectId);
    }
    /// <summary>
    /// A GuildProperty, then a vectorGuildMemberInfos: the first two fields of On_GuildDataResults
    /// without the furnace info.
    /// </summary>
    private static void __parse__On_GuildJoinPassed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildProperty SelfGuildInfo;GuildProperty.Read(ins, out SelfGuildInfo);
        vectorGuildMemberInfos MemberData;vectorGuildMemberInfos.Read(ins, out MemberData);
        receiver.On_GuildJoinPassed(SelfGuildInfo, MemberData);
    }
    /// <summary>
    /// Error-only failure for rejecting a join.
    /// </summary>
    private static void __parse__On_GuildJoinRejectFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildJoinRejectFailed(errorIndex);
    }
    /// <summary>
    /// One long ObjectId, the same layout as the join approval success.
    /// </summary>
    private static void __parse__On_GuildJoinRejectSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long ObjectId = ins.ReadLong();
        receiver.On_GuildJoinRejectSucceed(ObjectId);
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_GuildJoinSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildJoinSucceed();
    }
    /// <summary>
    /// Error-only failure for the leader transfer.
    /// </summary>
    private static void __parse__On_GuildLeaderTransfeFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildLeaderTransfeFailed(errorIndex);
    }
    /// <summary>
    /// Two longs, BeforeLeaderId then NowLeaderId. For 10 then 20, the receiver gets BeforeLeaderId
    /// 10 and NowLeaderId 20; swapping the reads would swap them.
    /// </summary>
    private static void __parse__On_GuildLeaderTransfeNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long BeforeLeaderId = ins.ReadLong();
        long NowLeaderId = ins.ReadLong();
        receiver.On_GuildLeaderTransfeNotify(BeforeLeaderId, NowLeaderId);
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_GuildLeaderTransfeSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildLeaderTransfeSucceed();
    }
    /// <summary>
    /// Error-only failure for the guild level-up.
    /// </summary>
    private static void __parse__On_GuildLeaveUpFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildLeaveUpFailed(errorIndex);
    }
    /// <summary>
    /// Two ints, GuildLevel then CostLiveness.
    /// </summary>
    private static void __parse__On_GuildLeaveUpNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int GuildLevel = ins.ReadInt();
        int CostLiveness = ins.ReadInt();
        receiver.On_GuildLeaveUpNotify(GuildLevel, CostLiveness);
    }
    /// <summary>
    /// No payload. The level values arrive through On_GuildLeaveUpNotify instead.
    /// </summary>
    private static void __parse__On_GuildLeaveUpSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildLeaveUpSucceed();
    }
    /// <summary>
    /// A long MemberId, then two uints, MemberDedicate and GuildLiveness. The first two fields
    /// match On_GuildMemberUpdate_Dedicate.
    /// </summary>
    private static void __parse__On_GuildMemberBehaviorNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        uint MemberDedicate = ins.ReadUint();
        uint GuildLiveness = ins.ReadUint();
        receiver.On_GuildMemberBehaviorNotify(MemberId, MemberDedicate, GuildLiveness);
    }
    /// <summary>
    /// One long, MemberId.
    /// </summary>
    private static void __parse__On_GuildMemberFire(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        receiver.On_GuildMemberFire(MemberId);
    }
    /// <summary>
    /// One long, the same layout as On_GuildMemberFire.
    /// </summary>
    private static void __parse__On_GuildMemberLeave(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        receiver.On_GuildMemberLeave(MemberId);
    }
    /// <summary>
    /// A long MemberId, then a uint MemberDedicate.
    /// </summary>
    private static void __parse__On_GuildMemberUpdate_Dedicate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        uint MemberDedicate = ins.ReadUint();
        receiver.On_GuildMemberUpdate_Dedicate(MemberId, MemberDedicate);
    }
    /// <summary>
    /// A long MemberId, then an EGuildJobType, the same layout as On_GuildSetJobSucceed.
    /// </summary>
    private static void __parse__On_GuildMemberUpdate_Job(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        EGuildJobType MemberJob;EGuildJobType.Read(ins, out MemberJob);
        receiver.On_GuildMemberUpdate_Job(MemberId, MemberJob);
    }
    /// <summary>
    /// A long MemberId, then a uint MemberLv.
    /// </summary>
    private static void __parse__On_GuildMemberUpdate_Lv(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        uint MemberLv = ins.ReadUint();
        receiver.On_GuildMemberUpdate_Lv(MemberId, MemberLv);
    }
    /// <summary>
    /// One GuildApplicantInfo.
    /// </summary>
    private static void __parse__On_GuildNewApplicantCame(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildApplicantInfo ApplicantData;GuildApplicantInfo.Read(ins, out ApplicantData);
        receiver.On_GuildNewApplicantCame(ApplicantData);
    }
    /// <summary>
    /// One GuildMemberInfo, the single member type that On_GuildCreateSucceed also reads.
    /// </summary>
    private static void __parse__On_GuildNewMemberCame(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildMemberInfo MemberData;GuildMemberInfo.Read(ins, out MemberData);
        receiver.On_GuildNewMemberCame(MemberData);
    }
    /// <summary>
    /// An int Type, a vectorGuildInfos, then an int ServerGuildCount. The count is read after the
    /// whole vector.
    /// </summary>
    private static void __parse__On_GuildRefreshResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int Type = ins.ReadInt();
        vectorGuildInfos GuildInfos;vectorGuildInfos.Read(ins, out GuildInfos);
        int ServerGuildCount = ins.ReadInt();
        receiver.On_GuildRefreshResults(Type, GuildInfos, ServerGuildCount);
    }
    /// <summary>
    /// Error-only failure for a guild search.
    /// </summary>
    private static void __parse__On_GuildSearchFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildSearchFailed(errorIndex);
    }
    /// <summary>
    /// One GuildInfo. The local has the same name as its type, so C# binds GuildInfo.Read to the
    /// type's static Read while the out argument still refers to the local.
    /// </summary>
    private static void __parse__On_GuildSearchSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildInfo GuildInfo;GuildInfo.Read(ins, out GuildInfo);
        receiver.On_GuildSearchSucceed(GuildInfo);
    }
    /// <summary>
    /// Error-only failure for setting the description.
    /// </summary>
    private static void __parse__On_GuildSetDescriptionFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildSetDescriptionFailed(errorIndex);
    }
    /// <summary>
    /// No payload. The new text comes through On_GuildDescription_Update.
    /// </summary>
    private static void __parse__On_GuildSetDescriptionSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildSetDescriptionSucceed();
    }
    /// <summary>
    /// Error-only failure for setting a job.
    /// </summary>
    private static void __parse__On_GuildSetJobFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildSetJobFailed(errorIndex);
    }
    /// <summary>
    /// A long MemberId, then an EGuildJobType named JobId.
    /// </summary>
    private static void __parse__On_GuildSetJobSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long MemberId = ins.ReadLong();
        EGuildJobType JobId;EGuildJobType.Read(ins, out JobId);
        receiver.On_GuildSetJobSucceed(MemberId, JobId);
    }
    /// <summary>
    /// Error-only failure for setting the join level.
    /// </summary>
    private static void __parse__On_GuildSetJoinMinLevelFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildSetJoinMinLevelFailed(errorIndex);
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_GuildSetJoinMinLevelSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildSetJoinMinLevelSucceed();
    }
    /// <summary>
    /// Error-only failure for terminating the guild.
    /// </summary>
    private static void __parse__On_GuildTerminateFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorIndex;EServerErrorType.Read(ins, out errorIndex);
        receiver.On_GuildTerminateFailed(errorIndex);
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_GuildTerminateNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildTerminateNotify();
    }
    /// <summary>
    /// No payload. Its bytes match On_GuildTerminateNotify; only the method id differs.
    /// </summary>
    private static void __parse__On_GuildTerminateSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildTerminateSucceed();
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_InspireGuildBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_InspireGuildBossResult(result);
    }
    /// <summary>
    /// An EServerErrorType, then a string friendcode.
    /// </summary>
    private static void __parse__On_InviteFriendCodeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        string friendcode = ins.ReadString();
        receiver.On_InviteFriendCodeResult(result, friendcode);
    }
    /// <summary>
    /// One bool, isVIP.
    /// </summary>
    private static void __parse__On_IsVIPNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool isVIP = ins.ReadBool();
        receiver.On_IsVIPNotify(isVIP);
    }
    /// <summary>
    /// A long bossDBID, an EServerErrorType, then an EBossAttackType. The code is not the last
    /// field here.
    /// </summary>
    private static void __parse__On_KillBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long bossDBID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        EBossAttackType bossAttackType;EBossAttackType.Read(ins, out bossAttackType);
        receiver.On_KillBossResult(bossDBID, result, bossAttackType);
    }
    /// <summary>
    /// Error-only reply, named errType.
    /// </summary>
    private static void __parse__On_LeaveGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errType;EServerErrorType.Read(ins, out errType);
        receiver.On_LeaveGameResult(errType);
    }
    /// <summary>
    /// An EServerErrorType, then an int totalExp.
    /// </summary>
    private static void __parse__On_LevelUpCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        int totalExp = ins.ReadInt();
        receiver.On_LevelUpCardResult(reason, totalExp);
    }
    /// <summary>
    /// An EServerErrorType, a byte srcbagID, a uint srcslot and an int skillID, the same as
    /// On_AutoLevelUpSkillResult.
    /// </summary>
    private static void __parse__On_LevelUpSkillResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        byte srcbagID = ins.ReadByte();
        uint srcslot = ins.ReadUint();
        int skillID = ins.ReadInt();
        receiver.On_LevelUpSkillResult(result, srcbagID, srcslot, skillID);
    }
    /// <summary>
    /// An EServerErrorType, a byte, a uint and an int equipslot, the same as On_EvolveEquipResult.
    /// </summary>
    private static void __parse__On_LevelupEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        byte srcbagID = ins.ReadByte();
        uint srcslot = ins.ReadUint();
        int equipslot = ins.ReadInt();
        receiver.On_LevelupEquipResult(result, srcbagID, srcslot, equipslot);
    }
    /// <summary>
    /// Five ints: MisssionID, exp, coin, gold, hope. For 7, 50, 200, 0 and 5, the receiver gets
    /// MisssionID 7, exp 50, coin 200, gold 0 and hope 5. On_taskCompleteNTF adds a taskID after
    /// the first int.
    /// </summary>
    private static void __parse__On_MissionCompleteNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int MisssionID = ins.ReadInt();
        int exp = ins.ReadInt();
        int coin = ins.ReadInt();
        int gold = ins.ReadInt();
        int hope = ins.ReadInt();
        receiver.On_MissionCompleteNTF(MisssionID, exp, coin, gold, hope);
    }
    /// <summary>
    /// An int MisssionID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_MissionFailedNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int MisssionID = ins.ReadInt();
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_MissionFailedNTF(MisssionID, reason);
    }
    /// <summary>
    /// One vectorSAcceptMissionRelate.
    /// </summary>
    private static void __parse__On_MissionListAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorSAcceptMissionRelate SAcceptMissionRelateVec;vectorSAcceptMissionRelate.Read(ins, out SAcceptMissionRelateVec);
        receiver.On_MissionListAck(SAcceptMissionRelateVec);
    }
    /// <summary>
    /// One SBossInfo, the type also read by On_UpdateBossInfo.
    /// </summary>
    private static void __parse__On_NewBossNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo bossInfo;SBossInfo.Read(ins, out bossInfo);
        receiver.On_NewBossNotify(bossInfo);
    }
    /// <summary>
    /// One SFriendApplyInfo.
    /// </summary>
    private static void __parse__On_NewCandidateFriend(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo friendInfo;SFriendApplyInfo.Read(ins, out friendInfo);
        receiver.On_NewCandidateFriend(friendInfo);
    }
    /// <summary>
    /// One SFriendApplyInfo, the same layout as On_NewCandidateFriend.
    /// </summary>
    private static void __parse__On_NewFriendApplyNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo applyInfo;SFriendApplyInfo.Read(ins, out applyInfo);
        receiver.On_NewFriendApplyNotify(applyInfo);
    }
    /// <summary>
    /// A byte bagID, then a uint slot.
    /// </summary>
    private static void __parse__On_NotifyItemDestroy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte bagID = ins.ReadByte();
        uint slot = ins.ReadUint();
        receiver.On_NotifyItemDestroy(bagID, slot);
    }
    /// <summary>
    /// Two byte and uint pairs: source bag and slot, then destination bag and slot. For 1, 4, 2, 9,
    /// the receiver moves from bag 1 slot 4 to bag 2 slot 9 in its arguments.
    /// </summary>
    private static void __parse__On_NotifyItemSwap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte srcbagID = ins.ReadByte();
        uint srcslot = ins.ReadUint();
        byte dstbagID = ins.ReadByte();
        uint dstslot = ins.ReadUint();
        receiver.On_NotifyItemSwap(srcbagID, srcslot, dstbagID, dstslot);
    }
    /// <summary>
    /// A byte bagID, then an SItemInfo.
    /// </summary>
    private static void __parse__On_NotifyItemUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte bagID = ins.ReadByte();
        SItemInfo iteminfo;SItemInfo.Read(ins, out iteminfo);
        receiver.On_NotifyItemUpdate(bagID, iteminfo);
    }
    /// <summary>
    /// Two ints, gold then level.
    /// </summary>
    private static void __parse__On_NotifySellSoul(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int gold = ins.ReadInt();
        int level = ins.ReadInt();
        receiver.On_NotifySellSoul(gold, level);
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_OnlineWar_CancelStartWarWait_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_CancelStartWarWait_succeed();
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_OnlineWar_StartWar_WaitOpponent(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_StartWar_WaitOpponent();
    }
    /// <summary>
    /// Error-only, named ErrorCode.
    /// </summary>
    private static void __parse__On_OnlineWar_StartWar_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorCode;EServerErrorType.Read(ins, out ErrorCode);
        receiver.On_OnlineWar_StartWar_failed(ErrorCode);
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_OnlineWar_StartWar_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_StartWar_succeed();
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_OnlineWar_WarOver(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_WarOver();
    }
    /// <summary>
    /// No payload. After this handler, the only part of the packet consumed is the method id.
    /// </summary>
    private static void __parse__On_Pong(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_Pong();
    }
    /// <summary>
    /// One ulong, read with ReadUint64 and passed as GuildId.
    /// </summary>
    private static void __parse__On_PostGuildId(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ulong GuildId = ins.ReadUint64();
        receiver.On_PostGuildId(GuildId);
    }
    /// <summary>
    /// An SPlaynomics, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_ProcessPlaynomicsResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPlaynomics playernomicsData;SPlaynomics.Read(ins, out playernomicsData);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_ProcessPlaynomicsResult(playernomicsData, result);
    }
    /// <summary>
    /// An EServerErrorType, a byte destBagID, a uint destSlot, an EEquipmentPart, then an int
    /// equipSlot. Mixed widths and an enum in the middle make the field order strict.
    /// </summary>
    private static void __parse__On_PutOnEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        byte destBagID = ins.ReadByte();
        uint destSlot = ins.ReadUint();
        EEquipmentPart destEquipPart;EEquipmentPart.Read(ins, out destEquipPart);
        int equipSlot = ins.ReadInt();
        receiver.On_PutOnEquipResult(result, destBagID, destSlot, destEquipPart, equipSlot);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_QuitIslandGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_QuitIslandGameResult(result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_QuitMineHolePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_QuitMineHolePvPGameResult(reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_QuitPvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_QuitPvPGameResult(reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_QuitSmallGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_QuitSmallGameResult(reason);
    }
    /// <summary>
    /// An EServerErrorType, a long id, then a bool attack.
    /// </summary>
    private static void __parse__On_ReadBattlefieldReportResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        long id = ins.ReadLong();
        bool attack = ins.ReadBool();
        receiver.On_ReadBattlefieldReportResult(reason, id, attack);
    }
    /// <summary>
    /// One int, gold.
    /// </summary>
    private static void __parse__On_RechargeGold(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int gold = ins.ReadInt();
        receiver.On_RechargeGold(gold);
    }
    /// <summary>
    /// An int gold, then an E_MonthCardType.
    /// </summary>
    private static void __parse__On_RechargeMonthCardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int gold = ins.ReadInt();
        E_MonthCardType monthCardType;E_MonthCardType.Read(ins, out monthCardType);
        receiver.On_RechargeMonthCardOK(gold, monthCardType);
    }
    /// <summary>
    /// One vectorMailInfos, the same type as On_GetPlayerMailResult.
    /// </summary>
    private static void __parse__On_RecvNewMail(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMailInfos vectorMailInfo;vectorMailInfos.Read(ins, out vectorMailInfo);
        receiver.On_RecvNewMail(vectorMailInfo);
    }
    /// <summary>
    /// Seven fields: EServerErrorType, vectorInt shoplist, int honor, ulong state, int refreshGold,
    /// int unlock, ulong freshTime. The two ulongs are read with ReadUint64, so they cannot be read
    /// as int. On_RequestLostShopResult uses the last six fields without the code.
    /// </summary>
    private static void __parse__On_RefreshLostShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        vectorInt shoplist;vectorInt.Read(ins, out shoplist);
        int honor = ins.ReadInt();
        ulong state = ins.ReadUint64();
        int refreshGold = ins.ReadInt();
        int unlock = ins.ReadInt();
        ulong freshTime = ins.ReadUint64();
        receiver.On_RefreshLostShopResult(reason, shoplist, honor, state, refreshGold, unlock, freshTime);
    }
    /// <summary>
    /// Six fields: EServerErrorType, vectorInt, int pvpMoney, ulong state, int refreshGold, ulong
    /// freshTime. Unlike the lost shop, there is no unlock int. On_RequestPvpShopResult has the
    /// same layout.
    /// </summary>
    private static void __parse__On_RefreshPvpShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        vectorInt shoplist;vectorInt.Read(ins, out shoplist);
        int pvpMoney = ins.ReadInt();
        ulong state = ins.ReadUint64();
        int refreshGold = ins.ReadInt();
        ulong freshTime = ins.ReadUint64();
        receiver.On_RefreshPvpShopResult(reason, shoplist, pvpMoney, state, refreshGold, freshTime);
    }
    /// <summary>
    /// EServerErrorType, vectorInt, ulong state, int refreshGold, int unlock, ulong freshTime.
    /// There is no money field before state, unlike the Lost and Pvp variants.
    /// </summary>
    private static void __parse__On_RefreshVIPShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        vectorInt shoplist;vectorInt.Read(ins, out shoplist);
        ulong state = ins.ReadUint64();
        int refreshGold = ins.ReadInt();
        int unlock = ins.ReadInt();
        ulong freshTime = ins.ReadUint64();
        receiver.On_RefreshVIPShopResult(reason, shoplist, state, refreshGold, unlock, freshTime);
    }
    /// <summary>
    /// A string account, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_RefuseFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string account = ins.ReadString();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_RefuseFriendResult(account, result);
    }
    /// <summary>
    /// Error-only failure for a rename.
    /// </summary>
    private static void __parse__On_RenameNicknameFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType errorType;EServerErrorType.Read(ins, out errorType);
        receiver.On_RenameNicknameFailed(errorType);
    }
    /// <summary>
    /// One string, nickname.
    /// </summary>
    private static void __parse__On_RenameNicknameOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string nickname = ins.ReadString();
        receiver.On_RenameNicknameOK(nickname);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_RequestAutoEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_RequestAutoEquipResult(reason);
    }
    /// <summary>
    /// Error-only failure for the reply info request.
    /// </summary>
    private static void __parse__On_RequestBattlefieldReplyInfoFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_RequestBattlefieldReplyInfoFailed(result);
    }
    /// <summary>
    /// One SBattlefieldReplyInfo.
    /// </summary>
    private static void __parse__On_RequestBattlefieldReplyInfoOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBattlefieldReplyInfo replyinfo;SBattlefieldReplyInfo.Read(ins, out replyinfo);
        receiver.On_RequestBattlefieldReplyInfoOK(replyinfo);
    }
    /// <summary>
    /// A long bossDBID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_RequestBossGuildLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long bossDBID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_RequestBossGuildLeaderboardFailed(bossDBID, result);
    }
    /// <summary>
    /// A long bossDBID, a vectorPvPLeaderBoardInfos, an int rank, then a long bossAttackHP.
    /// On_RequestBossLeaderboardOK reads its bossAttackHP with ReadInt, so the two layouts differ
    /// in that last field.
    /// </summary>
    private static void __parse__On_RequestBossGuildLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long bossDBID = ins.ReadLong();
        vectorPvPLeaderBoardInfos leadboard;vectorPvPLeaderBoardInfos.Read(ins, out leadboard);
        int rank = ins.ReadInt();
        long bossAttackHP = ins.ReadLong();
        receiver.On_RequestBossGuildLeaderboardOK(bossDBID, leadboard, rank, bossAttackHP);
    }
    /// <summary>
    /// An ELeaderboardType, a long bossDBID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_RequestBossLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        long bossDBID = ins.ReadLong();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_RequestBossLeaderboardFailed(leaderboardType, bossDBID, result);
    }
    /// <summary>
    /// An ELeaderboardType, a long bossDBID, a vectorPvPLeaderBoardInfos, an int rank, then an int
    /// bossAttackHP. This last field is read as int, not long as in the guild variant.
    /// </summary>
    private static void __parse__On_RequestBossLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        long bossDBID = ins.ReadLong();
        vectorPvPLeaderBoardInfos leadboard;vectorPvPLeaderBoardInfos.Read(ins, out leadboard);
        int rank = ins.ReadInt();
        int bossAttackHP = ins.ReadInt();
        receiver.On_RequestBossLeaderboardOK(leaderboardType, bossDBID, leadboard, rank, bossAttackHP);
    }
    /// <summary>
    /// A long bossDBID, then an int rank.
    /// </summary>
    private static void __parse__On_RequestBossRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long bossDBID = ins.ReadLong();
        int rank = ins.ReadInt();
        receiver.On_RequestBossRankResult(bossDBID, rank);
    }
    /// <summary>
    /// Two SDayReward values read by the same Read (rewardSerial, then rewardAccumulate), an int
    /// collecD, then a vectorInt.
    /// </summary>
    private static void __parse__On_RequestDayRewardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayReward rewardSerial;SDayReward.Read(ins, out rewardSerial);
        SDayReward rewardAccumulate;SDayReward.Read(ins, out rewardAccumulate);
        int collecD = ins.ReadInt();
        vectorInt itemVec;vectorInt.Read(ins, out itemVec);
        receiver.On_RequestDayRewardOK(rewardSerial, rewardAccumulate, collecD, itemVec);
    }
    /// <summary>
    /// An ELeaderboardType, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_RequestEventLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_RequestEventLeaderboardFailed(leaderboardType, result);
    }
    /// <summary>
    /// An ELeaderboardType, a vectorPvPLeaderBoardInfos, a long leadboardTime, then an int
    /// leadboardNum.
    /// </summary>
    private static void __parse__On_RequestEventLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        vectorPvPLeaderBoardInfos leadboard;vectorPvPLeaderBoardInfos.Read(ins, out leadboard);
        long leadboardTime = ins.ReadLong();
        int leadboardNum = ins.ReadInt();
        receiver.On_RequestEventLeaderboardOK(leaderboardType, leadboard, leadboardTime, leadboardNum);
    }
    /// <summary>
    /// One int, rank.
    /// </summary>
    private static void __parse__On_RequestEventRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int rank = ins.ReadInt();
        receiver.On_RequestEventRankResult(rank);
    }
    /// <summary>
    /// Six fields: vectorInt, int honor, ulong state, int refreshGold, int unlock, ulong freshTime.
    /// This is On_RefreshLostShopResult's layout without the leading code.
    /// </summary>
    private static void __parse__On_RequestLostShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt shoplist;vectorInt.Read(ins, out shoplist);
        int honor = ins.ReadInt();
        ulong state = ins.ReadUint64();
        int refreshGold = ins.ReadInt();
        int unlock = ins.ReadInt();
        ulong freshTime = ins.ReadUint64();
        receiver.On_RequestLostShopResult(shoplist, honor, state, refreshGold, unlock, freshTime);
    }
    /// <summary>
    /// Error-only failure for the mine hole PvP opponent request.
    /// </summary>
    private static void __parse__On_RequestMineHolePvPOpponentFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_RequestMineHolePvPOpponentFailed(reason);
    }
    /// <summary>
    /// One vectoPvPOpponentInfos, the type name as it stands. On_RequestPvPOpponentOK reads the
    /// same type.
    /// </summary>
    private static void __parse__On_RequestMineHolePvPOpponentOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectoPvPOpponentInfos infoVec;vectoPvPOpponentInfos.Read(ins, out infoVec);
        receiver.On_RequestMineHolePvPOpponentOK(infoVec);
    }
    /// <summary>
    /// An ELeaderboardType, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_RequestPvPLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_RequestPvPLeaderboardFailed(leaderboardType, result);
    }
    /// <summary>
    /// An ELeaderboardType, then a vectorPvPLeaderBoardInfos. On_RequestPveActivityLeaderboardOK
    /// has the same layout.
    /// </summary>
    private static void __parse__On_RequestPvPLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        vectorPvPLeaderBoardInfos leadboard;vectorPvPLeaderBoardInfos.Read(ins, out leadboard);
        receiver.On_RequestPvPLeaderboardOK(leaderboardType, leadboard);
    }
    /// <summary>
    /// Error-only failure for the PvP opponent request.
    /// </summary>
    private static void __parse__On_RequestPvPOpponentFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_RequestPvPOpponentFailed(reason);
    }
    /// <summary>
    /// One vectoPvPOpponentInfos.
    /// </summary>
    private static void __parse__On_RequestPvPOpponentOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectoPvPOpponentInfos infoVec;vectoPvPOpponentInfos.Read(ins, out infoVec);
        receiver.On_RequestPvPOpponentOK(infoVec);
    }
    /// <summary>
    /// Three ints: rank, reward, rewardPerHour. For 12, 300 and 25, the receiver gets them in that
    /// order.
    /// </summary>
    private static void __parse__On_RequestPvPRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int rank = ins.ReadInt();
        int reward = ins.ReadInt();
        int rewardPerHour = ins.ReadInt();
        receiver.On_RequestPvPRankResult(rank, reward, rewardPerHour);
    }
    /// <summary>
    /// An ELeaderboardType, then an EServerErrorType, the same as the PvP leaderboard failure.
    /// </summary>
    private static void __parse__On_RequestPveActivityLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_RequestPveActivityLeaderboardFailed(leaderboardType, result);
    }
    /// <summary>
    /// An ELeaderboardType, then a vectorPvPLeaderBoardInfos.
    /// </summary>
    private static void __parse__On_RequestPveActivityLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType leaderboardType;ELeaderboardType.Read(ins, out leaderboardType);
        vectorPvPLeaderBoardInfos leadboard;vectorPvPLeaderBoardInfos.Read(ins, out leadboard);
        receiver.On_RequestPveActivityLeaderboardOK(leaderboardType, leadboard);
    }
    /// <summary>
    /// EServerErrorType, vectorInt pvplist, int pvpMoney, ulong state, int refreshGold, ulong
    /// freshTime: the same six fields as On_RefreshPvpShopResult.
    /// </summary>
    private static void __parse__On_RequestPvpShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        vectorInt pvplist;vectorInt.Read(ins, out pvplist);
        int pvpMoney = ins.ReadInt();
        ulong state = ins.ReadUint64();
        int refreshGold = ins.ReadInt();
        ulong freshTime = ins.ReadUint64();
        receiver.On_RequestPvpShopResult(reason, pvplist, pvpMoney, state, refreshGold, freshTime);
    }
    /// <summary>
    /// An EServerErrorType, then a string accesstoken.
    /// </summary>
    private static void __parse__On_RequestTokenResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType error;EServerErrorType.Read(ins, out error);
        string accesstoken = ins.ReadString();
        receiver.On_RequestTokenResult(error, accesstoken);
    }
    /// <summary>
    /// Five fields: vectorInt, ulong state, int refreshGold, int unlock, ulong freshTime. This is
    /// On_RefreshVIPShopResult without the leading code.
    /// </summary>
    private static void __parse__On_RequestVIPShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt viplist;vectorInt.Read(ins, out viplist);
        ulong state = ins.ReadUint64();
        int refreshGold = ins.ReadInt();
        int unlock = ins.ReadInt();
        ulong freshTime = ins.ReadUint64();
        receiver.On_RequestVIPShopResult(viplist, state, refreshGold, unlock, freshTime);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_ResetGuildBossAttackCountResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_ResetGuildBossAttackCountResult(result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_ResetLostIslandResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_ResetLostIslandResult(result);
    }
    /// <summary>
    /// An int mapID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_ResetPveMapCountResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int mapID = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_ResetPveMapCountResult(mapID, result);
    }
    /// <summary>
    /// Error-only failure for the revenge opponent request.
    /// </summary>
    private static void __parse__On_RevengePvPOpponentFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_RevengePvPOpponentFailed(reason);
    }
    /// <summary>
    /// One SPvPOpponentInfo, a single opponent rather than the vector the other opponent replies
    /// read.
    /// </summary>
    private static void __parse__On_RevengePvPOpponentOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPvPOpponentInfo info;SPvPOpponentInfo.Read(ins, out info);
        receiver.On_RevengePvPOpponentOK(info);
    }
    /// <summary>
    /// An int slotID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_ReviveIslandCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int slotID = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_ReviveIslandCardResult(slotID, result);
    }
    /// <summary>
    /// An EServerErrorType, then a vectorInt slotVec. This failure handler carries the slot list
    /// after the code.
    /// </summary>
    private static void __parse__On_SaleItemFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        vectorInt slotVec;vectorInt.Read(ins, out slotVec);
        receiver.On_SaleItemFailed(reason, slotVec);
    }
    /// <summary>
    /// No payload.
    /// </summary>
    private static void __parse__On_SaleItemSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_SaleItemSucceed();
    }
    /// <summary>
    /// One int, DayRewardNum.
    /// </summary>
    private static void __parse__On_SelectDayRewardNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int DayRewardNum = ins.ReadInt();
        receiver.On_SelectDayRewardNTF(DayRewardNum);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_SellSoulResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_SellSoulResult(result);
    }
    /// <summary>
    /// One SBagGroup.
    /// </summary>
    private static void __parse__On_SendBagInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBagGroup baggroupinfo;SBagGroup.Read(ins, out baggroupinfo);
        receiver.On_SendBagInfo(baggroupinfo);
    }
    /// <summary>
    /// One SCardArry, the type name as it stands.
    /// </summary>
    private static void __parse__On_SendCardArrayInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SCardArry carArrayInfo;SCardArry.Read(ins, out carArrayInfo);
        receiver.On_SendCardArrayInfo(carArrayInfo);
    }
    /// <summary>
    /// An EServerErrorType, an int AchievementID, a bool rewardFlag, then an int rewardID.
    /// </summary>
    private static void __parse__On_SendCompleteAchievement(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        int AchievementID = ins.ReadInt();
        bool rewardFlag = ins.ReadBool();
        int rewardID = ins.ReadInt();
        receiver.On_SendCompleteAchievement(reason, AchievementID, rewardFlag, rewardID);
    }
    /// <summary>
    /// One SDayReward.
    /// </summary>
    private static void __parse__On_SendCumulativeRewardList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayReward dayRewardAccumulate;SDayReward.Read(ins, out dayRewardAccumulate);
        receiver.On_SendCumulativeRewardList(dayRewardAccumulate);
    }
    /// <summary>
    /// An SDayReward, then a mapIntInt dayRewardVipMap.
    /// </summary>
    private static void __parse__On_SendDailyRewardList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayReward dayRewardSerial;SDayReward.Read(ins, out dayRewardSerial);
        mapIntInt dayRewardVipMap;mapIntInt.Read(ins, out dayRewardVipMap);
        receiver.On_SendDailyRewardList(dayRewardSerial, dayRewardVipMap);
    }
    /// <summary>
    /// One SExtendInfo.
    /// </summary>
    private static void __parse__On_SendExtendInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SExtendInfo extendinfo;SExtendInfo.Read(ins, out extendinfo);
        receiver.On_SendExtendInfo(extendinfo);
    }
    /// <summary>
    /// One mapExtendInfos.
    /// </summary>
    private static void __parse__On_SendExtendInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapExtendInfos extendinfolist;mapExtendInfos.Read(ins, out extendinfolist);
        receiver.On_SendExtendInfoList(extendinfolist);
    }
    /// <summary>
    /// One mapFriendApplyInfos.
    /// </summary>
    private static void __parse__On_SendFriendApllyList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendApplyInfos friendApplyMap;mapFriendApplyInfos.Read(ins, out friendApplyMap);
        receiver.On_SendFriendApllyList(friendApplyMap);
    }
    /// <summary>
    /// One mapFriendApplyInfos, the same layout as the apply list above; only the method id
    /// differs.
    /// </summary>
    private static void __parse__On_SendFriendBeApplyList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendApplyInfos friendBeApplyMap;mapFriendApplyInfos.Read(ins, out friendBeApplyMap);
        receiver.On_SendFriendBeApplyList(friendBeApplyMap);
    }
    /// <summary>
    /// One mapFriendInfos.
    /// </summary>
    private static void __parse__On_SendFriendList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendInfos friendMap;mapFriendInfos.Read(ins, out friendMap);
        receiver.On_SendFriendList(friendMap);
    }
    /// <summary>
    /// One keyValueInfoMap.
    /// </summary>
    private static void __parse__On_SendLeftTimeMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        keyValueInfoMap KeyValueRMap;keyValueInfoMap.Read(ins, out KeyValueRMap);
        receiver.On_SendLeftTimeMap(KeyValueRMap);
    }
    /// <summary>
    /// One vectorSLevelupReward.
    /// </summary>
    private static void __parse__On_SendLevelupRewardList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorSLevelupReward levelupRwardVec;vectorSLevelupReward.Read(ins, out levelupRwardVec);
        receiver.On_SendLevelupRewardList(levelupRwardVec);
    }
    /// <summary>
    /// An EServerErrorType, then an SMailInfo.
    /// </summary>
    private static void __parse__On_SendMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        SMailInfo mailInfo;SMailInfo.Read(ins, out mailInfo);
        receiver.On_SendMailResult(result, mailInfo);
    }
    /// <summary>
    /// One mapIntInt.
    /// </summary>
    private static void __parse__On_SendMapStarInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt mapStarInfo;mapIntInt.Read(ins, out mapStarInfo);
        receiver.On_SendMapStarInfo(mapStarInfo);
    }
    /// <summary>
    /// One StarRewardMap.
    /// </summary>
    private static void __parse__On_SendMapStarRewardInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        StarRewardMap mapStarRewardInfo;StarRewardMap.Read(ins, out mapStarRewardInfo);
        receiver.On_SendMapStarRewardInfo(mapStarRewardInfo);
    }
    /// <summary>
    /// One mapMissionControl.
    /// </summary>
    private static void __parse__On_SendMissionControlMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapMissionControl missionControlMap;mapMissionControl.Read(ins, out missionControlMap);
        receiver.On_SendMissionControlMap(missionControlMap);
    }
    /// <summary>
    /// One mapMissionTrack.
    /// </summary>
    private static void __parse__On_SendPlayerMissionInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapMissionTrack missionMap;mapMissionTrack.Read(ins, out missionMap);
        receiver.On_SendPlayerMissionInfo(missionMap);
    }
    /// <summary>
    /// One SPlayerPlaynomics.
    /// </summary>
    private static void __parse__On_SendPlayerPlaynomicsData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPlayerPlaynomics playnomicsData;SPlayerPlaynomics.Read(ins, out playnomicsData);
        receiver.On_SendPlayerPlaynomicsData(playnomicsData);
    }
    /// <summary>
    /// A bool isUpdate, then a vectorShopItemInfos.
    /// </summary>
    private static void __parse__On_SendShopRareitemTrackInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool isUpdate = ins.ReadBool();
        vectorShopItemInfos vectorShopItem;vectorShopItemInfos.Read(ins, out vectorShopItem);
        receiver.On_SendShopRareitemTrackInfo(isUpdate, vectorShopItem);
    }
    /// <summary>
    /// One mapCompletedAchievement. The local shares the type's name, and C# still resolves .Read
    /// to the static member.
    /// </summary>
    private static void __parse__On_SendmapCompletedAchievement(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapCompletedAchievement completedAchievement;mapCompletedAchievement.Read(ins, out completedAchievement);
        receiver.On_SendmapCompletedAchievement(completedAchievement);
    }
    /// <summary>
    /// One mapCriteriaProgress. The local reuses the type name, so the static Read is bound through
    /// the type.
    /// </summary>
    private static void __parse__On_SendmapCriteriaProgress(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapCriteriaProgress mapCriteriaProgress;mapCriteriaProgress.Read(ins, out mapCriteriaProgress);
        receiver.On_SendmapCriteriaProgress(mapCriteriaProgress);
    }
    /// <summary>
    /// One long, curTime.
    /// </summary>
    private static void __parse__On_ServerSystemTimeNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long curTime = ins.ReadLong();
        receiver.On_ServerSystemTimeNotify(curTime);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_SetHireCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_SetHireCardResult(result);
    }
    /// <summary>
    /// Error-only failure for setting island attack cards.
    /// </summary>
    private static void __parse__On_SetIslandAttackCardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_SetIslandAttackCardFailed(result);
    }
    /// <summary>
    /// One vectorPvPAttackCard.
    /// </summary>
    private static void __parse__On_SetIslandAttackCardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorPvPAttackCard vPvp;vectorPvPAttackCard.Read(ins, out vPvp);
        receiver.On_SetIslandAttackCardOK(vPvp);
    }
    /// <summary>
    /// One uint, tutorial.
    /// </summary>
    private static void __parse__On_SetPlayerTutorialResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint tutorial = ins.ReadUint();
        receiver.On_SetPlayerTutorialResult(tutorial);
    }
    /// <summary>
    /// A bool flg, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_SetPvPAttackCardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool flg = ins.ReadBool();
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_SetPvPAttackCardFailed(flg, reason);
    }
    /// <summary>
    /// A bool flg, a vectorPvPAttackCard, then a vectorSPvPFriendCard.
    /// </summary>
    private static void __parse__On_SetPvPAttackCardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool flg = ins.ReadBool();
        vectorPvPAttackCard cardList;vectorPvPAttackCard.Read(ins, out cardList);
        vectorSPvPFriendCard friendcardList;vectorSPvPFriendCard.Read(ins, out friendcardList);
        receiver.On_SetPvPAttackCardOK(flg, cardList, friendcardList);
    }
    /// <summary>
    /// A string friendAccount, an EServerErrorType, then a long cardUsedTime.
    /// </summary>
    private static void __parse__On_SkipFriendCardCooldownResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string friendAccount = ins.ReadString();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        long cardUsedTime = ins.ReadLong();
        receiver.On_SkipFriendCardCooldownResult(friendAccount, result, cardUsedTime);
    }
    /// <summary>
    /// An EServerErrorType, then an int pvpNextTime.
    /// </summary>
    private static void __parse__On_SkipPvPCooldownResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        int pvpNextTime = ins.ReadInt();
        receiver.On_SkipPvPCooldownResult(reason, pvpNextTime);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_SpeedUpCardPvPCooldownResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_SpeedUpCardPvPCooldownResult(result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_StartIslandGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_StartIslandGameResult(result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_StartMineHolePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_StartMineHolePvPGameResult(reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_StartPvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_StartPvPGameResult(reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_StartSmallGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_StartSmallGameResult(reason);
    }
    /// <summary>
    /// An int mapID, an EServerErrorType, then two vectorSweepReward lists. On_SweepMapResult has
    /// the same shape but uses vectorRewardItems.
    /// </summary>
    private static void __parse__On_SupperSweepMapResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int mapID = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        vectorSweepReward rewardList;vectorSweepReward.Read(ins, out rewardList);
        vectorSweepReward specialReward;vectorSweepReward.Read(ins, out specialReward);
        receiver.On_SupperSweepMapResult(mapID, result, rewardList, specialReward);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_SwapItemFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_SwapItemFailed(reason);
    }
    /// <summary>
    /// An int mapID, an EServerErrorType, then two vectorRewardItems, reward then specialReward.
    /// </summary>
    private static void __parse__On_SweepMapResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int mapID = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        vectorRewardItems reward;vectorRewardItems.Read(ins, out reward);
        vectorRewardItems specialReward;vectorRewardItems.Read(ins, out specialReward);
        receiver.On_SweepMapResult(mapID, result, reward, specialReward);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_UnEquipCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_UnEquipCardArrayResult(reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_UninstallEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_UninstallEquipResult(reason);
    }
    /// <summary>
    /// An EServerErrorType, then an int ID. The Pvp and VIP unlock results share this layout.
    /// </summary>
    private static void __parse__On_UnlockLostShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        int ID = ins.ReadInt();
        receiver.On_UnlockLostShopResult(reason, ID);
    }
    /// <summary>
    /// An EServerErrorType, then an int ID.
    /// </summary>
    private static void __parse__On_UnlockPvpShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        int ID = ins.ReadInt();
        receiver.On_UnlockPvpShopResult(reason, ID);
    }
    /// <summary>
    /// An EServerErrorType, then an int ID.
    /// </summary>
    private static void __parse__On_UnlockVIPShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        int ID = ins.ReadInt();
        receiver.On_UnlockVIPShopResult(reason, ID);
    }
    /// <summary>
    /// Two ints, sellMoney then timeMoney, then the EServerErrorType.
    /// </summary>
    private static void __parse__On_UnsetHireCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int sellMoney = ins.ReadInt();
        int timeMoney = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_UnsetHireCardResult(sellMoney, timeMoney, result);
    }
    /// <summary>
    /// One SAccountDetailInfo.
    /// </summary>
    private static void __parse__On_UpdateAccountDetailsInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SAccountDetailInfo detailsinfo;SAccountDetailInfo.Read(ins, out detailsinfo);
        receiver.On_UpdateAccountDetailsInfo(detailsinfo);
    }
    /// <summary>
    /// Two uints, usedfriendcodecount then coderewardlvl.
    /// </summary>
    private static void __parse__On_UpdateAccountFriendCodeInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint usedfriendcodecount = ins.ReadUint();
        uint coderewardlvl = ins.ReadUint();
        receiver.On_UpdateAccountFriendCodeInfo(usedfriendcodecount, coderewardlvl);
    }
    /// <summary>
    /// One SBattlefieldReport.
    /// </summary>
    private static void __parse__On_UpdateAttackBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBattlefieldReport report;SBattlefieldReport.Read(ins, out report);
        receiver.On_UpdateAttackBattlefieldReport(report);
    }
    /// <summary>
    /// One vectorBattlefieldReports.
    /// </summary>
    private static void __parse__On_UpdateAttackBattlefieldReportList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorBattlefieldReports reportlist;vectorBattlefieldReports.Read(ins, out reportlist);
        receiver.On_UpdateAttackBattlefieldReportList(reportlist);
    }
    /// <summary>
    /// A byte bagID, then a uint capacity.
    /// </summary>
    private static void __parse__On_UpdateBagCapacity(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte bagID = ins.ReadByte();
        uint capacity = ins.ReadUint();
        receiver.On_UpdateBagCapacity(bagID, capacity);
    }
    /// <summary>
    /// Two longs, bossDBID then hp.
    /// </summary>
    private static void __parse__On_UpdateBossAttackHP(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long bossDBID = ins.ReadLong();
        long hp = ins.ReadLong();
        receiver.On_UpdateBossAttackHP(bossDBID, hp);
    }
    /// <summary>
    /// An int bossEnergy, then a uint bossEnergyTime.
    /// </summary>
    private static void __parse__On_UpdateBossEnergy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int bossEnergy = ins.ReadInt();
        uint bossEnergyTime = ins.ReadUint();
        receiver.On_UpdateBossEnergy(bossEnergy, bossEnergyTime);
    }
    /// <summary>
    /// One SBossInfo.
    /// </summary>
    private static void __parse__On_UpdateBossInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo bossInfo;SBossInfo.Read(ins, out bossInfo);
        receiver.On_UpdateBossInfo(bossInfo);
    }
    /// <summary>
    /// One int, bossLeftNum.
    /// </summary>
    private static void __parse__On_UpdateBossLeftNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int bossLeftNum = ins.ReadInt();
        receiver.On_UpdateBossLeftNum(bossLeftNum);
    }
    /// <summary>
    /// One int, bossRandNum.
    /// </summary>
    private static void __parse__On_UpdateBossRandNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int bossRandNum = ins.ReadInt();
        receiver.On_UpdateBossRandNum(bossRandNum);
    }
    /// <summary>
    /// One uint, bossRevengeScore.
    /// </summary>
    private static void __parse__On_UpdateBossRevengeScore(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint bossRevengeScore = ins.ReadUint();
        receiver.On_UpdateBossRevengeScore(bossRevengeScore);
    }
    /// <summary>
    /// One int, rewardIdx.
    /// </summary>
    private static void __parse__On_UpdateBossRewardIndex(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int rewardIdx = ins.ReadInt();
        receiver.On_UpdateBossRewardIndex(rewardIdx);
    }
    /// <summary>
    /// A GachaInfoMap, then four ints: NotActivityCardNumber, TotalCardNumber, money, curboxNum.
    /// </summary>
    private static void __parse__On_UpdateBoxGachaInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GachaInfoMap ActivityCardMap;GachaInfoMap.Read(ins, out ActivityCardMap);
        int NotActivityCardNumber = ins.ReadInt();
        int TotalCardNumber = ins.ReadInt();
        int money = ins.ReadInt();
        int curboxNum = ins.ReadInt();
        receiver.On_UpdateBoxGachaInfo(ActivityCardMap, NotActivityCardNumber, TotalCardNumber, money, curboxNum);
    }
    /// <summary>
    /// An int ArrayID, then a CardArrayCardInfoMap.
    /// </summary>
    private static void __parse__On_UpdateCardArrayInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int ArrayID = ins.ReadInt();
        CardArrayCardInfoMap SingelArray;CardArrayCardInfoMap.Read(ins, out SingelArray);
        receiver.On_UpdateCardArrayInfo(ArrayID, SingelArray);
    }
    /// <summary>
    /// One SCardCollectInfo.
    /// </summary>
    private static void __parse__On_UpdateCardCollectInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SCardCollectInfo cardInfo;SCardCollectInfo.Read(ins, out cardInfo);
        receiver.On_UpdateCardCollectInfo(cardInfo);
    }
    /// <summary>
    /// One CardCollectInfoMap.
    /// </summary>
    private static void __parse__On_UpdateCardCollectInfoMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        CardCollectInfoMap cardInfos;CardCollectInfoMap.Read(ins, out cardInfos);
        receiver.On_UpdateCardCollectInfoMap(cardInfos);
    }
    /// <summary>
    /// One SCardSetCollectInfo.
    /// </summary>
    private static void __parse__On_UpdateCardSetCollectInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SCardSetCollectInfo cardsetInfo;SCardSetCollectInfo.Read(ins, out cardsetInfo);
        receiver.On_UpdateCardSetCollectInfo(cardsetInfo);
    }
    /// <summary>
    /// One CardSetCollectInfoMap.
    /// </summary>
    private static void __parse__On_UpdateCardSetCollectInfoMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        CardSetCollectInfoMap cardsetInfos;CardSetCollectInfoMap.Read(ins, out cardsetInfos);
        receiver.On_UpdateCardSetCollectInfoMap(cardsetInfos);
    }
    /// <summary>
    /// One CriteriaProgress.
    /// </summary>
    private static void __parse__On_UpdateCriteriaProgress(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        CriteriaProgress criteriaProgress;CriteriaProgress.Read(ins, out criteriaProgress);
        receiver.On_UpdateCriteriaProgress(criteriaProgress);
    }
    /// <summary>
    /// An SEventData, then a bool isValid.
    /// </summary>
    private static void __parse__On_UpdateCurrentBossEvent(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SEventData eventData;SEventData.Read(ins, out eventData);
        bool isValid = ins.ReadBool();
        receiver.On_UpdateCurrentBossEvent(eventData, isValid);
    }
    /// <summary>
    /// An SEventData, a vectorEventPointReward, then a bool isValid.
    /// </summary>
    private static void __parse__On_UpdateCurrentEvent(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SEventData eventData;SEventData.Read(ins, out eventData);
        vectorEventPointReward rewardVec;vectorEventPointReward.Read(ins, out rewardVec);
        bool isValid = ins.ReadBool();
        receiver.On_UpdateCurrentEvent(eventData, rewardVec, isValid);
    }
    /// <summary>
    /// An STournamentData, then a bool isValid.
    /// </summary>
    private static void __parse__On_UpdateCurrentTournament(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        STournamentData tournamentData;STournamentData.Read(ins, out tournamentData);
        bool isValid = ins.ReadBool();
        receiver.On_UpdateCurrentTournament(tournamentData, isValid);
    }
    /// <summary>
    /// One SDailyMissionTrackInfo.
    /// </summary>
    private static void __parse__On_UpdateDailyMissionInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDailyMissionTrackInfo missionTrackInfo;SDailyMissionTrackInfo.Read(ins, out missionTrackInfo);
        receiver.On_UpdateDailyMissionInfo(missionTrackInfo);
    }
    /// <summary>
    /// One SDayOnlineRewardInfo.
    /// </summary>
    private static void __parse__On_UpdateDayOnlineRewardInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayOnlineRewardInfo info;SDayOnlineRewardInfo.Read(ins, out info);
        receiver.On_UpdateDayOnlineRewardInfo(info);
    }
    /// <summary>
    /// One SBattlefieldReport, the same type as the attack report update.
    /// </summary>
    private static void __parse__On_UpdateDefenceBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBattlefieldReport report;SBattlefieldReport.Read(ins, out report);
        receiver.On_UpdateDefenceBattlefieldReport(report);
    }
    /// <summary>
    /// One vectorBattlefieldReports.
    /// </summary>
    private static void __parse__On_UpdateDefenceBattlefieldReportList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorBattlefieldReports reportlist;vectorBattlefieldReports.Read(ins, out reportlist);
        receiver.On_UpdateDefenceBattlefieldReportList(reportlist);
    }
    /// <summary>
    /// A long id, then an int flag.
    /// </summary>
    private static void __parse__On_UpdateDefenceBattlefieldReportState(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long id = ins.ReadLong();
        int flag = ins.ReadInt();
        receiver.On_UpdateDefenceBattlefieldReportState(id, flag);
    }
    /// <summary>
    /// One SElementPowerInfo.
    /// </summary>
    private static void __parse__On_UpdateElementPowerInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SElementPowerInfo elementPower;SElementPowerInfo.Read(ins, out elementPower);
        receiver.On_UpdateElementPowerInfo(elementPower);
    }
    /// <summary>
    /// One int, energyStone.
    /// </summary>
    private static void __parse__On_UpdateEnergyStone(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int energyStone = ins.ReadInt();
        receiver.On_UpdateEnergyStone(energyStone);
    }
    /// <summary>
    /// One int, eventMapID.
    /// </summary>
    private static void __parse__On_UpdateEventMapID(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int eventMapID = ins.ReadInt();
        receiver.On_UpdateEventMapID(eventMapID);
    }
    /// <summary>
    /// One int, eventPoint.
    /// </summary>
    private static void __parse__On_UpdateEventPoint(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int eventPoint = ins.ReadInt();
        receiver.On_UpdateEventPoint(eventPoint);
    }
    /// <summary>
    /// Three uints: level, exp, nextexp.
    /// </summary>
    private static void __parse__On_UpdateExp(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint level = ins.ReadUint();
        uint exp = ins.ReadUint();
        uint nextexp = ins.ReadUint();
        receiver.On_UpdateExp(level, exp, nextexp);
    }
    /// <summary>
    /// One int, energy.
    /// </summary>
    private static void __parse__On_UpdateExpedtionEnergy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int energy = ins.ReadInt();
        receiver.On_UpdateExpedtionEnergy(energy);
    }
    /// <summary>
    /// One int, count.
    /// </summary>
    private static void __parse__On_UpdateFreeDrawCount(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int count = ins.ReadInt();
        receiver.On_UpdateFreeDrawCount(count);
    }
    /// <summary>
    /// Three ints: cardbagID, isBegin, leftTime.
    /// </summary>
    private static void __parse__On_UpdateFreeShopCardBagBegin(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int cardbagID = ins.ReadInt();
        int isBegin = ins.ReadInt();
        int leftTime = ins.ReadInt();
        receiver.On_UpdateFreeShopCardBagBegin(cardbagID, isBegin, leftTime);
    }
    /// <summary>
    /// A string friendAccount, then a long expeditionUsedTime.
    /// </summary>
    private static void __parse__On_UpdateFriendCardExpeditiondTime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string friendAccount = ins.ReadString();
        long expeditionUsedTime = ins.ReadLong();
        receiver.On_UpdateFriendCardExpeditiondTime(friendAccount, expeditionUsedTime);
    }
    /// <summary>
    /// A string, then a long cardUsedTime, the same layout as the expedition time update above.
    /// </summary>
    private static void __parse__On_UpdateFriendCardUsedTime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string friendAccount = ins.ReadString();
        long cardUsedTime = ins.ReadLong();
        receiver.On_UpdateFriendCardUsedTime(friendAccount, cardUsedTime);
    }
    /// <summary>
    /// A string account, then four longs: sendTime, sendEnergy, getTime, getEnergy. All four are
    /// long.
    /// </summary>
    private static void __parse__On_UpdateFriendEnergyData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string account = ins.ReadString();
        long sendTime = ins.ReadLong();
        long sendEnergy = ins.ReadLong();
        long getTime = ins.ReadLong();
        long getEnergy = ins.ReadLong();
        receiver.On_UpdateFriendEnergyData(account, sendTime, sendEnergy, getTime, getEnergy);
    }
    /// <summary>
    /// One int, num.
    /// </summary>
    private static void __parse__On_UpdateFriendEnergyGetNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int num = ins.ReadInt();
        receiver.On_UpdateFriendEnergyGetNum(num);
    }
    /// <summary>
    /// One int, num.
    /// </summary>
    private static void __parse__On_UpdateFriendMaxNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int num = ins.ReadInt();
        receiver.On_UpdateFriendMaxNum(num);
    }
    /// <summary>
    /// Two strings, friendAccount then nickname.
    /// </summary>
    private static void __parse__On_UpdateFriendNickname(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string friendAccount = ins.ReadString();
        string nickname = ins.ReadString();
        receiver.On_UpdateFriendNickname(friendAccount, nickname);
    }
    /// <summary>
    /// Five ints: cardNum, moneyType, money, rate, step.
    /// </summary>
    private static void __parse__On_UpdateGachaInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int cardNum = ins.ReadInt();
        int moneyType = ins.ReadInt();
        int money = ins.ReadInt();
        int rate = ins.ReadInt();
        int step = ins.ReadInt();
        receiver.On_UpdateGachaInfo(cardNum, moneyType, money, rate, step);
    }
    /// <summary>
    /// An EKeyType, then a keyValueInfo.
    /// </summary>
    private static void __parse__On_UpdateLeftTimes(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EKeyType type;EKeyType.Read(ins, out type);
        keyValueInfo KeyValueR;keyValueInfo.Read(ins, out KeyValueR);
        receiver.On_UpdateLeftTimes(type, KeyValueR);
    }
    /// <summary>
    /// One SLevelupReward.
    /// </summary>
    private static void __parse__On_UpdateLevelReward(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SLevelupReward levelupReward;SLevelupReward.Read(ins, out levelupReward);
        receiver.On_UpdateLevelReward(levelupReward);
    }
    /// <summary>
    /// Two ints, curLevel and islandReward, then an SIslandMemberInfo held as _SIslandMemberInfo.
    /// </summary>
    private static void __parse__On_UpdateLostIslandLevel(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int curLevel = ins.ReadInt();
        int islandReward = ins.ReadInt();
        SIslandMemberInfo _SIslandMemberInfo;SIslandMemberInfo.Read(ins, out _SIslandMemberInfo);
        receiver.On_UpdateLostIslandLevel(curLevel, islandReward, _SIslandMemberInfo);
    }
    /// <summary>
    /// One int, reviveNum.
    /// </summary>
    private static void __parse__On_UpdateLostIslandReviveNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int reviveNum = ins.ReadInt();
        receiver.On_UpdateLostIslandReviveNum(reviveNum);
    }
    /// <summary>
    /// One MapActivityDataMap.
    /// </summary>
    private static void __parse__On_UpdateMapActivityData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapActivityDataMap mapActivityData;MapActivityDataMap.Read(ins, out mapActivityData);
        receiver.On_UpdateMapActivityData(mapActivityData);
    }
    /// <summary>
    /// One IDSMapInfoDataMap.
    /// </summary>
    private static void __parse__On_UpdateMapInfoData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        IDSMapInfoDataMap mapInfoData;IDSMapInfoDataMap.Read(ins, out mapInfoData);
        receiver.On_UpdateMapInfoData(mapInfoData);
    }
    /// <summary>
    /// One mapIntInt.
    /// </summary>
    private static void __parse__On_UpdateMapLevelInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt mapLevelInfoMap;mapIntInt.Read(ins, out mapLevelInfoMap);
        receiver.On_UpdateMapLevelInfo(mapLevelInfoMap);
    }
    /// <summary>
    /// Two mapIntInt read in a row, openMapIDs then nextOpenMap.
    /// </summary>
    private static void __parse__On_UpdateMapOpenInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt openMapIDs;mapIntInt.Read(ins, out openMapIDs);
        mapIntInt nextOpenMap;mapIntInt.Read(ins, out nextOpenMap);
        receiver.On_UpdateMapOpenInfo(openMapIDs, nextOpenMap);
    }
    /// <summary>
    /// Two ints, mapID then star.
    /// </summary>
    private static void __parse__On_UpdateMapStar(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int mapID = ins.ReadInt();
        int star = ins.ReadInt();
        receiver.On_UpdateMapStar(mapID, star);
    }
    /// <summary>
    /// One StarRewardDataMap.
    /// </summary>
    private static void __parse__On_UpdateMapStarRewardData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        StarRewardDataMap mapStarRewardData;StarRewardDataMap.Read(ins, out mapStarRewardData);
        receiver.On_UpdateMapStarRewardData(mapStarRewardData);
    }
    /// <summary>
    /// One IDSMapSwithDataMap.
    /// </summary>
    private static void __parse__On_UpdateMapSwithData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        IDSMapSwithDataMap mapSwithData;IDSMapSwithDataMap.Read(ins, out mapSwithData);
        receiver.On_UpdateMapSwithData(mapSwithData);
    }
    /// <summary>
    /// An SMissionControlInfo, then a bool isOver.
    /// </summary>
    private static void __parse__On_UpdateMissionControl(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SMissionControlInfo missionControl;SMissionControlInfo.Read(ins, out missionControl);
        bool isOver = ins.ReadBool();
        receiver.On_UpdateMissionControl(missionControl, isOver);
    }
    /// <summary>
    /// One SMissionTrackInfo.
    /// </summary>
    private static void __parse__On_UpdateMissionInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SMissionTrackInfo missionTrackInfo;SMissionTrackInfo.Read(ins, out missionTrackInfo);
        receiver.On_UpdateMissionInfo(missionTrackInfo);
    }
    /// <summary>
    /// A long missionDBID, then an int leftNum.
    /// </summary>
    private static void __parse__On_UpdateMissionLeftNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long missionDBID = ins.ReadLong();
        int leftNum = ins.ReadInt();
        receiver.On_UpdateMissionLeftNum(missionDBID, leftNum);
    }
    /// <summary>
    /// One SMoneyInfo.
    /// </summary>
    private static void __parse__On_UpdateMoneyInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SMoneyInfo money;SMoneyInfo.Read(ins, out money);
        receiver.On_UpdateMoneyInfo(money);
    }
    /// <summary>
    /// Six fields in an interleaved order: int day, int monthcardTimeout, E_MonthCardType
    /// goldCardType, int functionday, E_MonthCardType functionCardType, int
    /// functionmonthcardTimeout. The function card's timeout comes after its type, not next to
    /// monthcardTimeout.
    /// </summary>
    private static void __parse__On_UpdateMonthCardLeftDay(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int day = ins.ReadInt();
        int monthcardTimeout = ins.ReadInt();
        E_MonthCardType goldCardType;E_MonthCardType.Read(ins, out goldCardType);
        int functionday = ins.ReadInt();
        E_MonthCardType functionCardType;E_MonthCardType.Read(ins, out functionCardType);
        int functionmonthcardTimeout = ins.ReadInt();
        receiver.On_UpdateMonthCardLeftDay(day, monthcardTimeout, goldCardType, functionday, functionCardType, functionmonthcardTimeout);
    }
    /// <summary>
    /// One SPlayerBossInfo.
    /// </summary>
    private static void __parse__On_UpdatePlayerBossInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPlayerBossInfo playerBossInfo;SPlayerBossInfo.Read(ins, out playerBossInfo);
        receiver.On_UpdatePlayerBossInfo(playerBossInfo);
    }
    /// <summary>
    /// Two ints, DoubleBeginTime then DoubleEndTime.
    /// </summary>
    private static void __parse__On_UpdatePveActivityDoubleEndtime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int DoubleBeginTime = ins.ReadInt();
        int DoubleEndTime = ins.ReadInt();
        receiver.On_UpdatePveActivityDoubleEndtime(DoubleBeginTime, DoubleEndTime);
    }
    /// <summary>
    /// One SPVEActivityRelate.
    /// </summary>
    private static void __parse__On_UpdatePveActivityPoint(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPVEActivityRelate pveActivityRelate;SPVEActivityRelate.Read(ins, out pveActivityRelate);
        receiver.On_UpdatePveActivityPoint(pveActivityRelate);
    }
    /// <summary>
    /// An int pvpcontinuewin, then a long pvpcontinueTime.
    /// </summary>
    private static void __parse__On_UpdatePvpContinueWin(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int pvpcontinuewin = ins.ReadInt();
        long pvpcontinueTime = ins.ReadLong();
        receiver.On_UpdatePvpContinueWin(pvpcontinuewin, pvpcontinueTime);
    }
    /// <summary>
    /// One int, pvpLeftNum.
    /// </summary>
    private static void __parse__On_UpdatePvpLeftNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int pvpLeftNum = ins.ReadInt();
        receiver.On_UpdatePvpLeftNum(pvpLeftNum);
    }
    /// <summary>
    /// One int, pvpLeftTime.
    /// </summary>
    private static void __parse__On_UpdatePvpLeftTime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int pvpLeftTime = ins.ReadInt();
        receiver.On_UpdatePvpLeftTime(pvpLeftTime);
    }
    /// <summary>
    /// One uint, pvpMoney.
    /// </summary>
    private static void __parse__On_UpdatePvpMoney(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint pvpMoney = ins.ReadUint();
        receiver.On_UpdatePvpMoney(pvpMoney);
    }
    /// <summary>
    /// One int, serverCode.
    /// </summary>
    private static void __parse__On_UpdateServerCode(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int serverCode = ins.ReadInt();
        receiver.On_UpdateServerCode(serverCode);
    }
    /// <summary>
    /// One SSevenDaysData.
    /// </summary>
    private static void __parse__On_UpdateSevenDaysData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SSevenDaysData sevenDaysData;SSevenDaysData.Read(ins, out sevenDaysData);
        receiver.On_UpdateSevenDaysData(sevenDaysData);
    }
    /// <summary>
    /// Two uints and a ulong: skillPoint, maxSkillPoint, lastUpdateTime.
    /// </summary>
    private static void __parse__On_UpdateSkillPoint(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint skillPoint = ins.ReadUint();
        uint maxSkillPoint = ins.ReadUint();
        ulong lastUpdateTime = ins.ReadUint64();
        receiver.On_UpdateSkillPoint(skillPoint, maxSkillPoint, lastUpdateTime);
    }
    /// <summary>
    /// An int DAY, then a vectorInt.
    /// </summary>
    private static void __parse__On_UpdateTodayHot(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int DAY = ins.ReadInt();
        vectorInt itemVec;vectorInt.Read(ins, out itemVec);
        receiver.On_UpdateTodayHot(DAY, itemVec);
    }
    /// <summary>
    /// One int, tournamentscore.
    /// </summary>
    private static void __parse__On_UpdateTournamentScore(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int tournamentscore = ins.ReadInt();
        receiver.On_UpdateTournamentScore(tournamentscore);
    }
    /// <summary>
    /// Two uints and a ulong, the same layout as On_UpdateSkillPoint.
    /// </summary>
    private static void __parse__On_UpdateUserEnergy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint energy = ins.ReadUint();
        uint maxenergy = ins.ReadUint();
        ulong lastupdateEnergy = ins.ReadUint64();
        receiver.On_UpdateUserEnergy(energy, maxenergy, lastupdateEnergy);
    }
    /// <summary>
    /// One uint, firstflag.
    /// </summary>
    private static void __parse__On_UpdateUserFirstFlag(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint firstflag = ins.ReadUint();
        receiver.On_UpdateUserFirstFlag(firstflag);
    }
    /// <summary>
    /// An int mission, then an EMapType.
    /// </summary>
    private static void __parse__On_UpdateUserMission(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int mission = ins.ReadInt();
        EMapType mapType;EMapType.Read(ins, out mapType);
        receiver.On_UpdateUserMission(mission, mapType);
    }
    /// <summary>
    /// One SVipInfo.
    /// </summary>
    private static void __parse__On_UpdateVIPInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SVipInfo vipInfo;SVipInfo.Read(ins, out vipInfo);
        receiver.On_UpdateVIPInfo(vipInfo);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_UseDevilFruitResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_UseDevilFruitResult(reason);
    }
    /// <summary>
    /// An int ItemID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_UseItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int ItemID = ins.ReadInt();
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_UseItemResult(ItemID, reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_UserCreateAccountResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_UserCreateAccountResult(result);
    }
    /// <summary>
    /// An EServerErrorType, then a long bantime.
    /// </summary>
    private static void __parse__On_UserLoginFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType error;EServerErrorType.Read(ins, out error);
        long bantime = ins.ReadLong();
        receiver.On_UserLoginFailed(error, bantime);
    }
    /// <summary>
    /// A bool reconnected, then an SAccountInfo.
    /// </summary>
    private static void __parse__On_UserLoginOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool reconnected = ins.ReadBool();
        SAccountInfo accountInfo;SAccountInfo.Read(ins, out accountInfo);
        receiver.On_UserLoginOK(reconnected, accountInfo);
    }
    /// <summary>
    /// A bool flag, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_UserNeedRecoverFightResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool flag = ins.ReadBool();
        EServerErrorType errType;EServerErrorType.Read(ins, out errType);
        receiver.On_UserNeedRecoverFightResult(flag, errType);
    }
    /// <summary>
    /// One bool, flag.
    /// </summary>
    private static void __parse__On_UserNotifyInBattle(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool flag = ins.ReadBool();
        receiver.On_UserNotifyInBattle(flag);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_WakeCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_WakeCardResult(reason);
    }
    /// <summary>
    /// Two ints, curBoxNum then returncode. The code here is a plain int, not EServerErrorType.
    /// </summary>
    private static void __parse__On_changeGachaAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int curBoxNum = ins.ReadInt();
        int returncode = ins.ReadInt();
        receiver.On_changeGachaAck(curBoxNum, returncode);
    }
    /// <summary>
    /// One mapIntInt.
    /// </summary>
    private static void __parse__On_dayRewardRandomItemOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt itemResultMap;mapIntInt.Read(ins, out itemResultMap);
        receiver.On_dayRewardRandomItemOK(itemResultMap);
    }
    /// <summary>
    /// One long, uuid.
    /// </summary>
    private static void __parse__On_furnanceEquipSuccNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uuid = ins.ReadLong();
        receiver.On_furnanceEquipSuccNotify(uuid);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_furnanceLevelUpResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_furnanceLevelUpResult(result);
    }
    /// <summary>
    /// One int, newLevel.
    /// </summary>
    private static void __parse__On_furnanceLevelUpSuccNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int newLevel = ins.ReadInt();
        receiver.On_furnanceLevelUpSuccNotify(newLevel);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_getAttackCoinResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_getAttackCoinResult(result);
    }
    /// <summary>
    /// A long uuid, an int equipID, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_getFurnanceEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long uuid = ins.ReadLong();
        int equipID = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_getFurnanceEquipResult(uuid, equipID, result);
    }
    /// <summary>
    /// An EServerErrorType, then a GuildFurnaceInfo.
    /// </summary>
    private static void __parse__On_getFurnanceRelateInfoResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        GuildFurnaceInfo guildFurnanceInfo;GuildFurnaceInfo.Read(ins, out guildFurnanceInfo);
        receiver.On_getFurnanceRelateInfoResult(result, guildFurnanceInfo);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_getShopBoxItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_getShopBoxItemResult(result);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_linktoCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_linktoCardArrayResult(reason);
    }
    /// <summary>
    /// Three maps read in order: MapFurnanceLevel, MapFurnanceCompose, MapFurnanceDeCompose.
    /// </summary>
    private static void __parse__On_requestFurnanceStaticDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapFurnanceLevel furnanceLevelData;MapFurnanceLevel.Read(ins, out furnanceLevelData);
        MapFurnanceCompose furnanceComposeData;MapFurnanceCompose.Read(ins, out furnanceComposeData);
        MapFurnanceDeCompose furnanceDeComposeData;MapFurnanceDeCompose.Read(ins, out furnanceDeComposeData);
        receiver.On_requestFurnanceStaticDataResult(furnanceLevelData, furnanceComposeData, furnanceDeComposeData);
    }
    /// <summary>
    /// One MapSFurnanceEquipInfo.
    /// </summary>
    private static void __parse__On_requestMemberFurnanceEquipListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapSFurnanceEquipInfo furanceEquipList;MapSFurnanceEquipInfo.Read(ins, out furanceEquipList);
        receiver.On_requestMemberFurnanceEquipListResult(furanceEquipList);
    }
    /// <summary>
    /// One MapSFurnanceEquipInfo, the same layout as the member list reply.
    /// </summary>
    private static void __parse__On_requestMyFurnanceEquipListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapSFurnanceEquipInfo furanceEquipList;MapSFurnanceEquipInfo.Read(ins, out furanceEquipList);
        receiver.On_requestMyFurnanceEquipListResult(furanceEquipList);
    }
    /// <summary>
    /// Two ints, type then rank.
    /// </summary>
    private static void __parse__On_requestMyPveActivityRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int type = ins.ReadInt();
        int rank = ins.ReadInt();
        receiver.On_requestMyPveActivityRankResult(type, rank);
    }
    /// <summary>
    /// Six ints (isEvent, eventEndTime, pointEndTime, DoubleBeginTime, DoubleEndTime,
    /// baseSummonPrice), then an SPVEActivityRelate.
    /// </summary>
    private static void __parse__On_requestPVEActivityResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int isEvent = ins.ReadInt();
        int eventEndTime = ins.ReadInt();
        int pointEndTime = ins.ReadInt();
        int DoubleBeginTime = ins.ReadInt();
        int DoubleEndTime = ins.ReadInt();
        int baseSummonPrice = ins.ReadInt();
        SPVEActivityRelate pveActivityRelate;SPVEActivityRelate.Read(ins, out pveActivityRelate);
        receiver.On_requestPVEActivityResult(isEvent, eventEndTime, pointEndTime, DoubleBeginTime, DoubleEndTime, baseSummonPrice, pveActivityRelate);
    }
    /// <summary>
    /// One mapitemInfoSimple.
    /// </summary>
    private static void __parse__On_requestShopBoxDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapitemInfoSimple boxShopCardInfosMap;mapitemInfoSimple.Read(ins, out boxShopCardInfosMap);
        receiver.On_requestShopBoxDataResult(boxShopCardInfosMap);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_selectCaptainCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_selectCaptainCardResult(reason);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_selectDefCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_selectDefCardArrayResult(reason);
    }
    /// <summary>
    /// A vectorInt slotVec, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_selectMaxPowerCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt slotVec;vectorInt.Read(ins, out slotVec);
        EServerErrorType reason;EServerErrorType.Read(ins, out reason);
        receiver.On_selectMaxPowerCardArrayResult(slotVec, reason);
    }
    /// <summary>
    /// A byte bagID, a uint slot, then an int returncode.
    /// </summary>
    private static void __parse__On_splitComposeAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte bagID = ins.ReadByte();
        uint slot = ins.ReadUint();
        int returncode = ins.ReadInt();
        receiver.On_splitComposeAck(bagID, slot, returncode);
    }
    /// <summary>
    /// A byte bagID, two uints (slot, desslot), then an int returncode.
    /// </summary>
    private static void __parse__On_splitComposeCardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte bagID = ins.ReadByte();
        uint slot = ins.ReadUint();
        uint desslot = ins.ReadUint();
        int returncode = ins.ReadInt();
        receiver.On_splitComposeCardAck(bagID, slot, desslot, returncode);
    }
    /// <summary>
    /// A long UUID, an int subMinute, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_subtractEquipComposeTimeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long UUID = ins.ReadLong();
        int subMinute = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_subtractEquipComposeTimeResult(UUID, subMinute, result);
    }
    /// <summary>
    /// An int subMinute, then an EServerErrorType.
    /// </summary>
    private static void __parse__On_subtractFurnanceLevelupTimeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int subMinute = ins.ReadInt();
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_subtractFurnanceLevelupTimeResult(subMinute, result);
    }
    /// <summary>
    /// Six ints: MisssionID, taskID, exp, coin, gold, hope.
    /// </summary>
    private static void __parse__On_taskCompleteNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int MisssionID = ins.ReadInt();
        int taskID = ins.ReadInt();
        int exp = ins.ReadInt();
        int coin = ins.ReadInt();
        int gold = ins.ReadInt();
        int hope = ins.ReadInt();
        receiver.On_taskCompleteNTF(MisssionID, taskID, exp, coin, gold, hope);
    }
    /// <summary>
    /// An SHireCardInfo, a long playerID, an int slot, then an EOpreateType.
    /// </summary>
    private static void __parse__On_udpateGuildHireCardInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SHireCardInfo hireCardInfo;SHireCardInfo.Read(ins, out hireCardInfo);
        long playerID = ins.ReadLong();
        int slot = ins.ReadInt();
        EOpreateType opreateType;EOpreateType.Read(ins, out opreateType);
        receiver.On_udpateGuildHireCardInfo(hireCardInfo, playerID, slot, opreateType);
    }
    /// <summary>
    /// One SGuildMemberUseInfo.
    /// </summary>
    private static void __parse__On_udpatePlayerUseInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SGuildMemberUseInfo cardUseInfo;SGuildMemberUseInfo.Read(ins, out cardUseInfo);
        receiver.On_udpatePlayerUseInfo(cardUseInfo);
    }
    /// <summary>
    /// One int, crystal.
    /// </summary>
    private static void __parse__On_updateCrystal(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int crystal = ins.ReadInt();
        receiver.On_updateCrystal(crystal);
    }
    /// <summary>
    /// One int, read into a local named money and passed to On_updateHonor.
    /// </summary>
    private static void __parse__On_updateHonor(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int money = ins.ReadInt();
        receiver.On_updateHonor(money);
    }
    /// <summary>
    /// One int, popularity.
    /// </summary>
    private static void __parse__On_updatePopularity(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int popularity = ins.ReadInt();
        receiver.On_updatePopularity(popularity);
    }
    /// <summary>
    /// One int, soul.
    /// </summary>
    private static void __parse__On_updateSoul(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int soul = ins.ReadInt();
        receiver.On_updateSoul(soul);
    }
    /// <summary>
    /// Error-only reply.
    /// </summary>
    private static void __parse__On_updatemineOwnerStatus(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType result;EServerErrorType.Read(ins, out result);
        receiver.On_updatemineOwnerStatus(result);
    }
    /// <summary>
    /// Entry point: reads an int method id from pak, picks the case whose ProtocolGame_METHOD
    /// constant matches, and calls the matching __parse__ handler. That handler decodes the payload
    /// and calls receiver. Returns true if a case matched and false otherwise. Exceptions from
    /// reads or receiver calls are not caught here.
    /// </summary>
    public static bool Parse(ProtocolGame_ICallbackReceiver receiver, Packet pak)
    {
        // The initial 0 is overwritten by the next read before anything uses it.
        int methodId = 0;
        // The method id is the first int of the packet. The handlers start reading at the field
        // after it.
        methodId = pak.ReadInt();
        // Case labels must be constants, and C# rejects duplicate constant labels, so each id
        // reaches at most one handler.
        switch (methodId)
        {
            // Each case calls its handler and then returns true at once; there is no fall-through
            // between cases.
            case ProtocolGame_METHOD.uMethodID_AcceptExpeditionResult:
                __parse__On_AcceptExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_AcceptFriendResult:
                __parse__On_AcceptFriendResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_AcceptMissionResult:
                __parse__On_AcceptMissionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_AddFriendNotify:
                __parse__On_AddFriendNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ApplyFriendResult:
                __parse__On_ApplyFriendResult(pak, receiver);
                return true;
            // The ArenaPvpShop cases send their replies to handlers that share the five-field shop
            // layout. Only the id chooses the receiver method.
            case ProtocolGame_METHOD.uMethodID_ArenaPvpShop_buy_failed:
                __parse__On_ArenaPvpShop_buy_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ArenaPvpShop_buy_succeed:
                __parse__On_ArenaPvpShop_buy_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ArenaPvpShop_refresh_failed:
                __parse__On_ArenaPvpShop_refresh_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ArenaPvpShop_refresh_succeed:
                __parse__On_ArenaPvpShop_refresh_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ArenaPvpShop_request_failed:
                __parse__On_ArenaPvpShop_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ArenaPvpShop_request_succeed:
                __parse__On_ArenaPvpShop_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_AutoLevelUpEquipResult:
                __parse__On_AutoLevelUpEquipResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_AutoLevelUpSkillResult:
                __parse__On_AutoLevelUpSkillResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BossOverNotify:
                __parse__On_BossOverNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BossShopResult:
                __parse__On_BossShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyBossNumResult:
                __parse__On_BuyBossNumResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyCoinResult:
                __parse__On_BuyCoinResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyCoinSupperResult:
                __parse__On_BuyCoinSupperResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyFreeVIPResult:
                __parse__On_BuyFreeVIPResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyGuildExpeditionNumResult:
                __parse__On_BuyGuildExpeditionNumResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyHopeResult:
                __parse__On_BuyHopeResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyItemResult:
                __parse__On_BuyItemResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyItemSuccAck:
                __parse__On_BuyItemSuccAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyLostShopItemResult:
                __parse__On_BuyLostShopItemResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyPvpNumResult:
                __parse__On_BuyPvpNumResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyPvpShopItemResult:
                __parse__On_BuyPvpShopItemResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyShopCardBagForFreeAck:
                __parse__On_BuyShopCardBagForFreeAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuySkillPointResult:
                __parse__On_BuySkillPointResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuySweepTicketResult:
                __parse__On_BuySweepTicketResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyVIPResult:
                __parse__On_BuyVIPResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_BuyVIPShopItemResult:
                __parse__On_BuyVIPShopItemResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CancelExpeditionResult:
                __parse__On_CancelExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CancelMissionResult:
                __parse__On_CancelMissionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ChatFailed:
                __parse__On_ChatFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ChatResponse:
                __parse__On_ChatResponse(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ClearOneDayDataNotify:
                __parse__On_ClearOneDayDataNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CommitMissionAck:
                __parse__On_CommitMissionAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CommitMissionResult:
                __parse__On_CommitMissionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateBossRevengeResult:
                __parse__On_CreateBossRevengeResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateFriendBossResult:
                __parse__On_CreateFriendBossResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateGuildBossResult:
                __parse__On_CreateGuildBossResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateGuildExpeditionResult:
                __parse__On_CreateGuildExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateIslandGameResult:
                __parse__On_CreateIslandGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateMineHolePvPGameResult:
                __parse__On_CreateMineHolePvPGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateMissionGameFailed:
                __parse__On_CreateMissionGameFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateMissionGameOK:
                __parse__On_CreateMissionGameOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreatePvPGameResult:
                __parse__On_CreatePvPGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateSmallGameFailed:
                __parse__On_CreateSmallGameFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_CreateSmallGameOK:
                __parse__On_CreateSmallGameOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DelAttackBattlefieldReport:
                __parse__On_DelAttackBattlefieldReport(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DelDefenceBattlefieldReport:
                __parse__On_DelDefenceBattlefieldReport(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DeleteAllMailResult:
                __parse__On_DeleteAllMailResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DeleteFriendAppyNotify:
                __parse__On_DeleteFriendAppyNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DeleteFriendNotify:
                __parse__On_DeleteFriendNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DeleteFriendResult:
                __parse__On_DeleteFriendResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DeleteMailResult:
                __parse__On_DeleteMailResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_DoubleGuildExpeditionRewardResult:
                __parse__On_DoubleGuildExpeditionRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EndSmallGame:
                __parse__On_EndSmallGame(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EquipAssitantCardResult:
                __parse__On_EquipAssitantCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EquipComposeResult:
                __parse__On_EquipComposeResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EquipSplitResult:
                __parse__On_EquipSplitResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EventShop_buy_failed:
                __parse__On_EventShop_buy_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EventShop_buy_succeed:
                __parse__On_EventShop_buy_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EventShop_request_failed:
                __parse__On_EventShop_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EventShop_request_succeed:
                __parse__On_EventShop_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EvolveCardResult:
                __parse__On_EvolveCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_EvolveEquipResult:
                __parse__On_EvolveEquipResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ExchangeExpCardResult:
                __parse__On_ExchangeExpCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ExchangeSuperRareCardResult:
                __parse__On_ExchangeSuperRareCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ExtendResult:
                __parse__On_ExtendResult(pak, receiver);
                return true;
            // Fight5 cases: each failure handler reads only an EServerErrorType.
            case ProtocolGame_METHOD.uMethodID_Fight5_BuyFightCount_request_failed:
                __parse__On_Fight5_BuyFightCount_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_BuyFightCount_request_succeed:
                __parse__On_Fight5_BuyFightCount_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_ClearFight_request_failed:
                __parse__On_Fight5_ClearFight_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_ClearFight_request_succeed:
                __parse__On_Fight5_ClearFight_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_Data_request_failed:
                __parse__On_Fight5_Data_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_Data_request_succeed:
                __parse__On_Fight5_Data_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_FightCount_Notify:
                __parse__On_Fight5_FightCount_Notify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_FightLose:
                __parse__On_Fight5_FightLose(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_FightWin:
                __parse__On_Fight5_FightWin(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_GetTodayRankings_request_failed:
                __parse__On_Fight5_GetTodayRankings_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_GetTodayRankings_request_succeed:
                __parse__On_Fight5_GetTodayRankings_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_GetWorldRankings_request_failed:
                __parse__On_Fight5_GetWorldRankings_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_GetWorldRankings_request_succeed:
                __parse__On_Fight5_GetWorldRankings_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_Money_Update:
                __parse__On_Fight5_Money_Update(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_OpenCard_request_failed:
                __parse__On_Fight5_OpenCard_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_OpenCard_request_succeed:
                __parse__On_Fight5_OpenCard_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_RefreshRankings_request_failed:
                __parse__On_Fight5_RefreshRankings_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_RefreshRankings_request_succeed:
                __parse__On_Fight5_RefreshRankings_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_SelectBaseScore_request_failed:
                __parse__On_Fight5_SelectBaseScore_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_SelectBaseScore_request_succeed:
                __parse__On_Fight5_SelectBaseScore_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_StartFight_request_failed:
                __parse__On_Fight5_StartFight_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_StartFight_request_succeed:
                __parse__On_Fight5_StartFight_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_Time:
                __parse__On_Fight5_Time(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_UseHopeExchangeAttackCount_request_failed:
                __parse__On_Fight5_UseHopeExchangeAttackCount_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Fight5_UseHopeExchangeAttackCount_request_succeed:
                __parse__On_Fight5_UseHopeExchangeAttackCount_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_FriendOnlineNotify:
                __parse__On_FriendOnlineNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetAccumulateRewardAck:
                __parse__On_GetAccumulateRewardAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetActivityDataResult:
                __parse__On_GetActivityDataResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetActivityRewardResult:
                __parse__On_GetActivityRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetAllEnergyResult:
                __parse__On_GetAllEnergyResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetBossListResult:
                __parse__On_GetBossListResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetCardSetRewardResult:
                __parse__On_GetCardSetRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetCharInfoByNicknameResult:
                __parse__On_GetCharInfoByNicknameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetDayOnlineRewardResult:
                __parse__On_GetDayOnlineRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetDayeRewardAck:
                __parse__On_GetDayeRewardAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetEliteBossListResult:
                __parse__On_GetEliteBossListResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetEnergyResult:
                __parse__On_GetEnergyResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetExpeditionRewardResult:
                __parse__On_GetExpeditionRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetFirstChargeRewardBagResult:
                __parse__On_GetFirstChargeRewardBagResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardDataResult:
                __parse__On_GetFunctionMonthCardDataResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardRewardResult:
                __parse__On_GetFunctionMonthCardRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetGuildBossResult:
                __parse__On_GetGuildBossResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetGuildExpeditionResult:
                __parse__On_GetGuildExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetGuildExpeditionRewardResult:
                __parse__On_GetGuildExpeditionRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetHireCardListResult:
                __parse__On_GetHireCardListResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetIslandRewardResult:
                __parse__On_GetIslandRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetLeaderboardDetailInfoResult:
                __parse__On_GetLeaderboardDetailInfoResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetLevelupRewardAck:
                __parse__On_GetLevelupRewardAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetMailAllItemsResult:
                __parse__On_GetMailAllItemsResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetMailAllResult:
                __parse__On_GetMailAllResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetMapStarRewardResult:
                __parse__On_GetMapStarRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetMaxHopeBuyNumResult:
                __parse__On_GetMaxHopeBuyNumResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetPlayerHireCardResult:
                __parse__On_GetPlayerHireCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetPlayerMailResult:
                __parse__On_GetPlayerMailResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetPlayerUseCardResult:
                __parse__On_GetPlayerUseCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetPveMapCountInfoResult:
                __parse__On_GetPveMapCountInfoResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetPvpRankRwardResult:
                __parse__On_GetPvpRankRwardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetRandFriendListResult:
                __parse__On_GetRandFriendListResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetRelationDataResult:
                __parse__On_GetRelationDataResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetSendHopeEveryDayAck:
                __parse__On_GetSendHopeEveryDayAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GetSevenDaysRewardResult:
                __parse__On_GetSevenDaysRewardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GiveAllEnergyResult:
                __parse__On_GiveAllEnergyResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GiveEnergyNotify:
                __parse__On_GiveEnergyNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GiveEnergyResult:
                __parse__On_GiveEnergyResult(pak, receiver);
                return true;
            // Guild cases: many failure handlers here read only an EServerErrorType.
            case ProtocolGame_METHOD.uMethodID_GuildApplicantInvalid:
                __parse__On_GuildApplicantInvalid(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildApplicantListResults:
                __parse__On_GuildApplicantListResults(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildAuctionGetItemCount_failed:
                __parse__On_GuildAuctionGetItemCount_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildAuctionGetItemCount_succeed:
                __parse__On_GuildAuctionGetItemCount_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildAuctionItemNewPriceNotify:
                __parse__On_GuildAuctionItemNewPriceNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildAuctionPriceFailed:
                __parse__On_GuildAuctionPriceFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildAuctionPriceSucceed:
                __parse__On_GuildAuctionPriceSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildCreateFailed:
                __parse__On_GuildCreateFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildCreateSucceed:
                __parse__On_GuildCreateSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDailyLiveness_Notify:
                __parse__On_GuildDailyLiveness_Notify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDailyLiveness_update:
                __parse__On_GuildDailyLiveness_update(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDailyStatus_rsponse:
                __parse__On_GuildDailyStatus_rsponse(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDataResults:
                __parse__On_GuildDataResults(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDescription_Update:
                __parse__On_GuildDescription_Update(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDonationGoldFailed:
                __parse__On_GuildDonationGoldFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDonationGoldSucceed:
                __parse__On_GuildDonationGoldSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDonationItemFailed:
                __parse__On_GuildDonationItemFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDonationItemSucceed:
                __parse__On_GuildDonationItemSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDonationMoneyFailed:
                __parse__On_GuildDonationMoneyFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDonationMoneySucceed:
                __parse__On_GuildDonationMoneySucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildDynamicResults:
                __parse__On_GuildDynamicResults(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildExitFailed:
                __parse__On_GuildExitFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildExitSucceed:
                __parse__On_GuildExitSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildFireFailed:
                __parse__On_GuildFireFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildFireSucceed:
                __parse__On_GuildFireSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildGetAuctionItemListFailed:
                __parse__On_GuildGetAuctionItemListFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildGetAuctionItemListSucceed:
                __parse__On_GuildGetAuctionItemListSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildGetPveProgressFailed:
                __parse__On_GuildGetPveProgressFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildGetPveProgressSucceed:
                __parse__On_GuildGetPveProgressSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinFailed:
                __parse__On_GuildJoinFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinMinLevel_Update:
                __parse__On_GuildJoinMinLevel_Update(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinPassFailed:
                __parse__On_GuildJoinPassFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinPassSucceed:
                __parse__On_GuildJoinPassSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinPassed:
                __parse__On_GuildJoinPassed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinRejectFailed:
                __parse__On_GuildJoinRejectFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinRejectSucceed:
                __parse__On_GuildJoinRejectSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildJoinSucceed:
                __parse__On_GuildJoinSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildLeaderTransfeFailed:
                __parse__On_GuildLeaderTransfeFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildLeaderTransfeNotify:
                __parse__On_GuildLeaderTransfeNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildLeaderTransfeSucceed:
                __parse__On_GuildLeaderTransfeSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildLeaveUpFailed:
                __parse__On_GuildLeaveUpFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildLeaveUpNotify:
                __parse__On_GuildLeaveUpNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildLeaveUpSucceed:
                __parse__On_GuildLeaveUpSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildLivenessUpdateNotify:
                __parse__On_GuildLivenessUpdateNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildMemberBehaviorNotify:
                __parse__On_GuildMemberBehaviorNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildMemberFire:
                __parse__On_GuildMemberFire(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildMemberLeave:
                __parse__On_GuildMemberLeave(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildMemberUpdate_Dedicate:
                __parse__On_GuildMemberUpdate_Dedicate(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildMemberUpdate_Job:
                __parse__On_GuildMemberUpdate_Job(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildMemberUpdate_Lv:
                __parse__On_GuildMemberUpdate_Lv(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildNewApplicantCame:
                __parse__On_GuildNewApplicantCame(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildNewMemberCame:
                __parse__On_GuildNewMemberCame(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildPveCompleteNotify:
                __parse__On_GuildPveCompleteNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildPveMapDataUpdate:
                __parse__On_GuildPveMapDataUpdate(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildPveOverPrize:
                __parse__On_GuildPveOverPrize(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildPveRankings_failed:
                __parse__On_GuildPveRankings_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildPveRankings_succeed:
                __parse__On_GuildPveRankings_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildPveResetNotify:
                __parse__On_GuildPveResetNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildRefreshResults:
                __parse__On_GuildRefreshResults(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildRemoveApplicantInfo:
                __parse__On_GuildRemoveApplicantInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildResetPveFailed:
                __parse__On_GuildResetPveFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildResetPveSucceed:
                __parse__On_GuildResetPveSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSearchFailed:
                __parse__On_GuildSearchFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSearchSucceed:
                __parse__On_GuildSearchSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSetDescriptionFailed:
                __parse__On_GuildSetDescriptionFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSetDescriptionSucceed:
                __parse__On_GuildSetDescriptionSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSetJobFailed:
                __parse__On_GuildSetJobFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSetJobSucceed:
                __parse__On_GuildSetJobSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSetJoinMinLevelFailed:
                __parse__On_GuildSetJoinMinLevelFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildSetJoinMinLevelSucceed:
                __parse__On_GuildSetJoinMinLevelSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildShop_buy_failed:
                __parse__On_GuildShop_buy_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildShop_buy_succeed:
                __parse__On_GuildShop_buy_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildShop_refresh_failed:
                __parse__On_GuildShop_refresh_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildShop_refresh_succeed:
                __parse__On_GuildShop_refresh_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildShop_request_failed:
                __parse__On_GuildShop_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildShop_request_succeed:
                __parse__On_GuildShop_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildStartPveFailed:
                __parse__On_GuildStartPveFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildStartPveSucceed:
                __parse__On_GuildStartPveSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildTerminateFailed:
                __parse__On_GuildTerminateFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildTerminateNotify:
                __parse__On_GuildTerminateNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildTerminateSucceed:
                __parse__On_GuildTerminateSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_GuildWinPve:
                __parse__On_GuildWinPve(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Guild_BuyPveFightCount_failed:
                __parse__On_Guild_BuyPveFightCount_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Guild_BuyPveFightCount_succeed:
                __parse__On_Guild_BuyPveFightCount_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Guild_DedicateUpdate:
                __parse__On_Guild_DedicateUpdate(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Guild_LivenessUpdate:
                __parse__On_Guild_LivenessUpdate(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Guild_SendMailToAll_failed:
                __parse__On_Guild_SendMailToAll_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_Guild_SendMailToAll_succeed:
                __parse__On_Guild_SendMailToAll_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_InspireGuildBossResult:
                __parse__On_InspireGuildBossResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_InviteFriendCodeResult:
                __parse__On_InviteFriendCodeResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_IsVIPNotify:
                __parse__On_IsVIPNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_JoinGuildExpeditionResult:
                __parse__On_JoinGuildExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_KillBossResult:
                __parse__On_KillBossResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LeaveGameResult:
                __parse__On_LeaveGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LevelUpCardResult:
                __parse__On_LevelUpCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LevelUpSkillResult:
                __parse__On_LevelUpSkillResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LevelupEquipResult:
                __parse__On_LevelupEquipResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LostIslandShop_buy_failed:
                __parse__On_LostIslandShop_buy_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LostIslandShop_buy_succeed:
                __parse__On_LostIslandShop_buy_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LostIslandShop_refresh_failed:
                __parse__On_LostIslandShop_refresh_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LostIslandShop_refresh_succeed:
                __parse__On_LostIslandShop_refresh_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LostIslandShop_request_failed:
                __parse__On_LostIslandShop_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_LostIslandShop_request_succeed:
                __parse__On_LostIslandShop_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_MissionCompleteNTF:
                __parse__On_MissionCompleteNTF(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_MissionFailedNTF:
                __parse__On_MissionFailedNTF(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_MissionListAck:
                __parse__On_MissionListAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_NewBossNotify:
                __parse__On_NewBossNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_NewCandidateFriend:
                __parse__On_NewCandidateFriend(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_NewFriendApplyNotify:
                __parse__On_NewFriendApplyNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_NotifyItemDestroy:
                __parse__On_NotifyItemDestroy(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_NotifyItemSwap:
                __parse__On_NotifyItemSwap(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_NotifyItemUpdate:
                __parse__On_NotifyItemUpdate(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_NotifySellSoul:
                __parse__On_NotifySellSoul(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_OnlineWar_CancelStartWarWait_succeed:
                __parse__On_OnlineWar_CancelStartWarWait_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_OnlineWar_StartWar_WaitOpponent:
                __parse__On_OnlineWar_StartWar_WaitOpponent(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_OnlineWar_StartWar_failed:
                __parse__On_OnlineWar_StartWar_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_OnlineWar_StartWar_succeed:
                __parse__On_OnlineWar_StartWar_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_OnlineWar_WarOver:
                __parse__On_OnlineWar_WarOver(pak, receiver);
                return true;
            // Pong: the handler reads nothing after the id.
            case ProtocolGame_METHOD.uMethodID_Pong:
                __parse__On_Pong(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_PostGuildId:
                __parse__On_PostGuildId(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ProcessPlaynomicsResult:
                __parse__On_ProcessPlaynomicsResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_PutOnEquipResult:
                __parse__On_PutOnEquipResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_QuickGuildExpeditionResult:
                __parse__On_QuickGuildExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_QuitIslandGameResult:
                __parse__On_QuitIslandGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_QuitMineHolePvPGameResult:
                __parse__On_QuitMineHolePvPGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_QuitPvPGameResult:
                __parse__On_QuitPvPGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_QuitSmallGameResult:
                __parse__On_QuitSmallGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RaidBossShop_buy_failed:
                __parse__On_RaidBossShop_buy_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RaidBossShop_buy_succeed:
                __parse__On_RaidBossShop_buy_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RaidBossShop_refresh_failed:
                __parse__On_RaidBossShop_refresh_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RaidBossShop_refresh_succeed:
                __parse__On_RaidBossShop_refresh_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RaidBossShop_request_failed:
                __parse__On_RaidBossShop_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RaidBossShop_request_succeed:
                __parse__On_RaidBossShop_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ReadBattlefieldReportResult:
                __parse__On_ReadBattlefieldReportResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RechargeGold:
                __parse__On_RechargeGold(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RechargeMonthCardOK:
                __parse__On_RechargeMonthCardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RecvNewMail:
                __parse__On_RecvNewMail(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RecvNewMineInvite:
                __parse__On_RecvNewMineInvite(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RefreshLostShopResult:
                __parse__On_RefreshLostShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RefreshPvpShopResult:
                __parse__On_RefreshPvpShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RefreshVIPShopResult:
                __parse__On_RefreshVIPShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RefuseFriendResult:
                __parse__On_RefuseFriendResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RenameNicknameFailed:
                __parse__On_RenameNicknameFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RenameNicknameOK:
                __parse__On_RenameNicknameOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestAutoEquipResult:
                __parse__On_RequestAutoEquipResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestBattlefieldReplyInfoFailed:
                __parse__On_RequestBattlefieldReplyInfoFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestBattlefieldReplyInfoOK:
                __parse__On_RequestBattlefieldReplyInfoOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestBossGuildLeaderboardFailed:
                __parse__On_RequestBossGuildLeaderboardFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestBossGuildLeaderboardOK:
                __parse__On_RequestBossGuildLeaderboardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestBossLeaderboardFailed:
                __parse__On_RequestBossLeaderboardFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestBossLeaderboardOK:
                __parse__On_RequestBossLeaderboardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestBossRankResult:
                __parse__On_RequestBossRankResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestDayRewardOK:
                __parse__On_RequestDayRewardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestEventLeaderboardFailed:
                __parse__On_RequestEventLeaderboardFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestEventLeaderboardOK:
                __parse__On_RequestEventLeaderboardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestEventRankResult:
                __parse__On_RequestEventRankResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestFirstChargeRewardBagResult:
                __parse__On_RequestFirstChargeRewardBagResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestLostShopResult:
                __parse__On_RequestLostShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestMineHolePvPOpponentFailed:
                __parse__On_RequestMineHolePvPOpponentFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestMineHolePvPOpponentOK:
                __parse__On_RequestMineHolePvPOpponentOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPvPLeaderboardFailed:
                __parse__On_RequestPvPLeaderboardFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPvPLeaderboardOK:
                __parse__On_RequestPvPLeaderboardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPvPOpponentFailed:
                __parse__On_RequestPvPOpponentFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPvPOpponentOK:
                __parse__On_RequestPvPOpponentOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPvPRankResult:
                __parse__On_RequestPvPRankResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPveActivityLeaderboardFailed:
                __parse__On_RequestPveActivityLeaderboardFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPveActivityLeaderboardOK:
                __parse__On_RequestPveActivityLeaderboardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestPvpShopResult:
                __parse__On_RequestPvpShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestTokenResult:
                __parse__On_RequestTokenResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RequestVIPShopResult:
                __parse__On_RequestVIPShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ResetExpeditionResult:
                __parse__On_ResetExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ResetGuildBossAttackCountResult:
                __parse__On_ResetGuildBossAttackCountResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ResetLostIslandResult:
                __parse__On_ResetLostIslandResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ResetPveMapCountResult:
                __parse__On_ResetPveMapCountResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RevengePvPOpponentFailed:
                __parse__On_RevengePvPOpponentFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_RevengePvPOpponentOK:
                __parse__On_RevengePvPOpponentOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ReviveIslandCardResult:
                __parse__On_ReviveIslandCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SaleItemFailed:
                __parse__On_SaleItemFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SaleItemSucceed:
                __parse__On_SaleItemSucceed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SelectDayRewardNTF:
                __parse__On_SelectDayRewardNTF(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SellSoulResult:
                __parse__On_SellSoulResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendBagInfo:
                __parse__On_SendBagInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendCardArrayInfo:
                __parse__On_SendCardArrayInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendCompleteAchievement:
                __parse__On_SendCompleteAchievement(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendCumulativeRewardList:
                __parse__On_SendCumulativeRewardList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendDailyRewardList:
                __parse__On_SendDailyRewardList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendExpeditionData:
                __parse__On_SendExpeditionData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendExtendInfo:
                __parse__On_SendExtendInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendExtendInfoList:
                __parse__On_SendExtendInfoList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendFriendApllyList:
                __parse__On_SendFriendApllyList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendFriendBeApplyList:
                __parse__On_SendFriendBeApplyList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendFriendList:
                __parse__On_SendFriendList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendLeftTimeMap:
                __parse__On_SendLeftTimeMap(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendLevelupRewardList:
                __parse__On_SendLevelupRewardList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendMailResult:
                __parse__On_SendMailResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendMapStarInfo:
                __parse__On_SendMapStarInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendMapStarRewardInfo:
                __parse__On_SendMapStarRewardInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendMissionControlMap:
                __parse__On_SendMissionControlMap(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendPlayerMissionInfo:
                __parse__On_SendPlayerMissionInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendPlayerPlaynomicsData:
                __parse__On_SendPlayerPlaynomicsData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendShopRareitemTrackInfo:
                __parse__On_SendShopRareitemTrackInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendmapCompletedAchievement:
                __parse__On_SendmapCompletedAchievement(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SendmapCriteriaProgress:
                __parse__On_SendmapCriteriaProgress(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_ServerSystemTimeNotify:
                __parse__On_ServerSystemTimeNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SetHireCardResult:
                __parse__On_SetHireCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SetIslandAttackCardFailed:
                __parse__On_SetIslandAttackCardFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SetIslandAttackCardOK:
                __parse__On_SetIslandAttackCardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SetPlayerTutorialResult:
                __parse__On_SetPlayerTutorialResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SetPvPAttackCardFailed:
                __parse__On_SetPvPAttackCardFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SetPvPAttackCardOK:
                __parse__On_SetPvPAttackCardOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SkipFriendCardCooldownResult:
                __parse__On_SkipFriendCardCooldownResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SkipPvPCooldownResult:
                __parse__On_SkipPvPCooldownResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SpeedUpCardPvPCooldownResult:
                __parse__On_SpeedUpCardPvPCooldownResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_StartIslandGameResult:
                __parse__On_StartIslandGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_StartMineHolePvPGameResult:
                __parse__On_StartMineHolePvPGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_StartPvPGameResult:
                __parse__On_StartPvPGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_StartSmallGameResult:
                __parse__On_StartSmallGameResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SubmitExpeditionResult:
                __parse__On_SubmitExpeditionResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SupperSweepMapResult:
                __parse__On_SupperSweepMapResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SwapItemFailed:
                __parse__On_SwapItemFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_SweepMapResult:
                __parse__On_SweepMapResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UnEquipCardArrayResult:
                __parse__On_UnEquipCardArrayResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UninstallEquipResult:
                __parse__On_UninstallEquipResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UnlockLostShopResult:
                __parse__On_UnlockLostShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UnlockPvpShopResult:
                __parse__On_UnlockPvpShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UnlockVIPShopResult:
                __parse__On_UnlockVIPShopResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UnsetHireCardResult:
                __parse__On_UnsetHireCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateAccountDetailsInfo:
                __parse__On_UpdateAccountDetailsInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateAccountFriendCodeInfo:
                __parse__On_UpdateAccountFriendCodeInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateActivityRecData:
                __parse__On_UpdateActivityRecData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateAttackBattlefieldReport:
                __parse__On_UpdateAttackBattlefieldReport(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateAttackBattlefieldReportList:
                __parse__On_UpdateAttackBattlefieldReportList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBagCapacity:
                __parse__On_UpdateBagCapacity(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBossAttackHP:
                __parse__On_UpdateBossAttackHP(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBossEnergy:
                __parse__On_UpdateBossEnergy(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBossInfo:
                __parse__On_UpdateBossInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBossLeftNum:
                __parse__On_UpdateBossLeftNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBossRandNum:
                __parse__On_UpdateBossRandNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBossRevengeScore:
                __parse__On_UpdateBossRevengeScore(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBossRewardIndex:
                __parse__On_UpdateBossRewardIndex(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateBoxGachaInfo:
                __parse__On_UpdateBoxGachaInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCardArrayInfo:
                __parse__On_UpdateCardArrayInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCardCollectInfo:
                __parse__On_UpdateCardCollectInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCardCollectInfoMap:
                __parse__On_UpdateCardCollectInfoMap(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCardSetCollectInfo:
                __parse__On_UpdateCardSetCollectInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCardSetCollectInfoMap:
                __parse__On_UpdateCardSetCollectInfoMap(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCriteriaProgress:
                __parse__On_UpdateCriteriaProgress(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCurrentBossEvent:
                __parse__On_UpdateCurrentBossEvent(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCurrentEvent:
                __parse__On_UpdateCurrentEvent(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateCurrentTournament:
                __parse__On_UpdateCurrentTournament(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateDailyMissionInfo:
                __parse__On_UpdateDailyMissionInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateDayOnlineRewardInfo:
                __parse__On_UpdateDayOnlineRewardInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateDefenceBattlefieldReport:
                __parse__On_UpdateDefenceBattlefieldReport(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateDefenceBattlefieldReportList:
                __parse__On_UpdateDefenceBattlefieldReportList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateDefenceBattlefieldReportState:
                __parse__On_UpdateDefenceBattlefieldReportState(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateElementPowerInfo:
                __parse__On_UpdateElementPowerInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateEnergyStone:
                __parse__On_UpdateEnergyStone(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateEventMapID:
                __parse__On_UpdateEventMapID(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateEventPoint:
                __parse__On_UpdateEventPoint(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateExp:
                __parse__On_UpdateExp(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateExpeditionData:
                __parse__On_UpdateExpeditionData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateExpeditionStarNum:
                __parse__On_UpdateExpeditionStarNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateExpeditionStarReward:
                __parse__On_UpdateExpeditionStarReward(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateExpeditionTask:
                __parse__On_UpdateExpeditionTask(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateExpedtionEnergy:
                __parse__On_UpdateExpedtionEnergy(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFirstCharge:
                __parse__On_UpdateFirstCharge(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFreeDrawCount:
                __parse__On_UpdateFreeDrawCount(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFreeShopCardBagBegin:
                __parse__On_UpdateFreeShopCardBagBegin(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFriendCardExpeditiondTime:
                __parse__On_UpdateFriendCardExpeditiondTime(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFriendCardUsedTime:
                __parse__On_UpdateFriendCardUsedTime(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFriendEnergyData:
                __parse__On_UpdateFriendEnergyData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFriendEnergyGetNum:
                __parse__On_UpdateFriendEnergyGetNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFriendMaxNum:
                __parse__On_UpdateFriendMaxNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateFriendNickname:
                __parse__On_UpdateFriendNickname(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateGachaInfo:
                __parse__On_UpdateGachaInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateGuildExpedition:
                __parse__On_UpdateGuildExpedition(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateLeftTimes:
                __parse__On_UpdateLeftTimes(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateLevelReward:
                __parse__On_UpdateLevelReward(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateLostIslandLevel:
                __parse__On_UpdateLostIslandLevel(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateLostIslandReviveNum:
                __parse__On_UpdateLostIslandReviveNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMapActivityData:
                __parse__On_UpdateMapActivityData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMapInfoData:
                __parse__On_UpdateMapInfoData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMapLevelInfo:
                __parse__On_UpdateMapLevelInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMapOpenInfo:
                __parse__On_UpdateMapOpenInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMapStar:
                __parse__On_UpdateMapStar(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMapStarRewardData:
                __parse__On_UpdateMapStarRewardData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMapSwithData:
                __parse__On_UpdateMapSwithData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMissionControl:
                __parse__On_UpdateMissionControl(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMissionInfo:
                __parse__On_UpdateMissionInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMissionLeftNum:
                __parse__On_UpdateMissionLeftNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMoneyInfo:
                __parse__On_UpdateMoneyInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateMonthCardLeftDay:
                __parse__On_UpdateMonthCardLeftDay(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePlayerBossInfo:
                __parse__On_UpdatePlayerBossInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePlayerGuildExpedition:
                __parse__On_UpdatePlayerGuildExpedition(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePushNotificationNum:
                __parse__On_UpdatePushNotificationNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePveActivityDoubleEndtime:
                __parse__On_UpdatePveActivityDoubleEndtime(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePveActivityPoint:
                __parse__On_UpdatePveActivityPoint(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePvpContinueWin:
                __parse__On_UpdatePvpContinueWin(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePvpLeftNum:
                __parse__On_UpdatePvpLeftNum(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePvpLeftTime:
                __parse__On_UpdatePvpLeftTime(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdatePvpMoney:
                __parse__On_UpdatePvpMoney(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateServerCode:
                __parse__On_UpdateServerCode(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateSevenDaysData:
                __parse__On_UpdateSevenDaysData(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateSkillPoint:
                __parse__On_UpdateSkillPoint(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateTodayHot:
                __parse__On_UpdateTodayHot(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateTournamentScore:
                __parse__On_UpdateTournamentScore(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateUserEnergy:
                __parse__On_UpdateUserEnergy(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateUserFirstFlag:
                __parse__On_UpdateUserFirstFlag(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateUserMission:
                __parse__On_UpdateUserMission(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UpdateVIPInfo:
                __parse__On_UpdateVIPInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UseDevilFruitResult:
                __parse__On_UseDevilFruitResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UseItemResult:
                __parse__On_UseItemResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UserCreateAccountResult:
                __parse__On_UserCreateAccountResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UserLoginFailed:
                __parse__On_UserLoginFailed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UserLoginOK:
                __parse__On_UserLoginOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UserNeedRecoverFightResult:
                __parse__On_UserNeedRecoverFightResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_UserNotifyInBattle:
                __parse__On_UserNotifyInBattle(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_VipShop_buy_failed:
                __parse__On_VipShop_buy_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_VipShop_buy_succeed:
                __parse__On_VipShop_buy_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_VipShop_refresh_failed:
                __parse__On_VipShop_refresh_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_VipShop_refresh_succeed:
                __parse__On_VipShop_refresh_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_VipShop_request_failed:
                __parse__On_VipShop_request_failed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_VipShop_request_succeed:
                __parse__On_VipShop_request_succeed(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_WakeCardResult:
                __parse__On_WakeCardResult(pak, receiver);
                return true;
            // Cases for ids that start with a lowercase letter. Their place in the switch does not
            // affect dispatch.
            case ProtocolGame_METHOD.uMethodID_abortMineResult:
                __parse__On_abortMineResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_acceptInviteForMineHoleResult:
                __parse__On_acceptInviteForMineHoleResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_changeGachaAck:
                __parse__On_changeGachaAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_dayRewardRandomItemOK:
                __parse__On_dayRewardRandomItemOK(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_exploreMineResult:
                __parse__On_exploreMineResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_furnanceEquipSuccNotify:
                __parse__On_furnanceEquipSuccNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_furnanceLevelUpResult:
                __parse__On_furnanceLevelUpResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_furnanceLevelUpSuccNotify:
                __parse__On_furnanceLevelUpSuccNotify(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_getAttackCoinResult:
                __parse__On_getAttackCoinResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_getFurnanceEquipResult:
                __parse__On_getFurnanceEquipResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_getFurnanceRelateInfoResult:
                __parse__On_getFurnanceRelateInfoResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_getMineResourcesResutl:
                __parse__On_getMineResourcesResutl(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_getShopBoxItemResult:
                __parse__On_getShopBoxItemResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_inviteSharingMineHoleResult:
                __parse__On_inviteSharingMineHoleResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_linktoCardArrayResult:
                __parse__On_linktoCardArrayResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_releaseMineExploreProtectResult:
                __parse__On_releaseMineExploreProtectResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestFurnanceStaticDataResult:
                __parse__On_requestFurnanceStaticDataResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestMemberFurnanceEquipListResult:
                __parse__On_requestMemberFurnanceEquipListResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestMineHoleStatusResult:
                __parse__On_requestMineHoleStatusResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestMineInviterdetailsAck:
                __parse__On_requestMineInviterdetailsAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestMyFurnanceEquipListResult:
                __parse__On_requestMyFurnanceEquipListResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestMyPveActivityRankResult:
                __parse__On_requestMyPveActivityRankResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestPVEActivityResult:
                __parse__On_requestPVEActivityResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_requestShopBoxDataResult:
                __parse__On_requestShopBoxDataResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_selectCaptainCardResult:
                __parse__On_selectCaptainCardResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_selectDefCardArrayResult:
                __parse__On_selectDefCardArrayResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_selectMaxPowerCardArrayResult:
                __parse__On_selectMaxPowerCardArrayResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_selectPushNumAck:
                __parse__On_selectPushNumAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_sendMyAssistantMineInfoList:
                __parse__On_sendMyAssistantMineInfoList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_sendMyMineHoleInviteInfoList:
                __parse__On_sendMyMineHoleInviteInfoList(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_sendServerMineHoleListResult:
                __parse__On_sendServerMineHoleListResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_splitComposeAck:
                __parse__On_splitComposeAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_splitComposeCardAck:
                __parse__On_splitComposeCardAck(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_subtractEquipComposeTimeResult:
                __parse__On_subtractEquipComposeTimeResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_subtractFurnanceLevelupTimeResult:
                __parse__On_subtractFurnanceLevelupTimeResult(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_taskCompleteNTF:
                __parse__On_taskCompleteNTF(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_udpateGuildHireCardInfo:
                __parse__On_udpateGuildHireCardInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_udpatePlayerUseInfo:
                __parse__On_udpatePlayerUseInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateCrystal:
                __parse__On_updateCrystal(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateHonor:
                __parse__On_updateHonor(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateMineHoleManageInfo:
                __parse__On_updateMineHoleManageInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateMineHoleSimpleInfo:
                __parse__On_updateMineHoleSimpleInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateMineInviteInfo:
                __parse__On_updateMineInviteInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateMineLife:
                __parse__On_updateMineLife(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateMyAssistantMineInfo:
                __parse__On_updateMyAssistantMineInfo(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updatePopularity:
                __parse__On_updatePopularity(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updateSoul:
                __parse__On_updateSoul(pak, receiver);
                return true;
            case ProtocolGame_METHOD.uMethodID_updatemineOwnerStatus:
                __parse__On_updatemineOwnerStatus(pak, receiver);
                return true;
            // For an unknown id, Parse returns false after reading only the id. No receiver method
            // is called.
            default:
                return false;
        }
    }
};
