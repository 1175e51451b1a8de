/// <summary>
/// Each parser reads the fields in the order and width the server writes them.
/// </summary>
public sealed class ProtocolGuildMyst_Game_Client_ReceiveCallback
{
    /// <summary>
    /// Reads three composite values through each type's static Read with an out parameter, then
    /// reads two ints. The receiver call comes only after every read, so the handler gets the fully
    /// decoded set of arguments.
    /// </summary>
    private static void __parse__On_GuildMyst_Time_notify(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The stream carries no field tags, so each read starts exactly where the previous one
        // stopped. Swapping or skipping any read here would shift every later value onto the wrong
        // bytes.
        vectorGuildMyst_ActivityTime ActivityTime;vectorGuildMyst_ActivityTime.Read(ins, out ActivityTime);
        vectorGuildInfos_CoolTimeAndCost CoolTimeAndCost;vectorGuildInfos_CoolTimeAndCost.Read(ins, out CoolTimeAndCost);
        vectorGuildInfos_GamingCost GamingCost;vectorGuildInfos_GamingCost.Read(ins, out GamingCost);
        // BaseScore and ChangeOpponentCostGold are read in that order. Reversing these two lines
        // would silently swap the values, because both have the same type.
        int BaseScore = ins.ReadInt();
        int ChangeOpponentCostGold = ins.ReadInt();
        receiver.On_GuildMyst_Time_notify(ActivityTime, CoolTimeAndCost, GamingCost, BaseScore, ChangeOpponentCostGold);
    }

    /// <summary>
    /// Example: an int 42 following this message's ID becomes On_GuildMyst_OnlineCount_notify(42).
    /// </summary>
    private static void __parse__On_GuildMyst_OnlineCount_notify(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        int OnlineCount = ins.ReadInt();
        receiver.On_GuildMyst_OnlineCount_notify(OnlineCount);
    }

    /// <summary>
    /// Decodes the same GuildMyst_FightInfo payload as GetInfo_succeed and FightOverPvp_succeed. A
    /// change to that type's Read affects all three messages at once.
    /// </summary>
    private static void __parse__On_GuildMyst_InfoUpdate_notify(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        GuildMyst_FightInfo Data;GuildMyst_FightInfo.Read(ins, out Data);
        receiver.On_GuildMyst_InfoUpdate_notify(Data);
    }

    /// <summary>
    /// Same layout as InfoUpdate_notify, but it goes to a different receiver method, so the handler
    /// can tell a reply from an unprompted update.
    /// </summary>
    private static void __parse__On_GuildMyst_GetInfo_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        GuildMyst_FightInfo Data;GuildMyst_FightInfo.Read(ins, out Data);
        receiver.On_GuildMyst_GetInfo_succeed(Data);
    }

    /// <summary>
    /// Every failure parser has this shape: it reads one EServerErrorType through that type's own
    /// Read and forwards it to the matching _failed method.
    /// </summary>
    private static void __parse__On_GuildMyst_GetInfo_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_GetInfo_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_GetRankList_Self_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The whole rank list is decoded by vectorGuildMyst_SelfRank.Read. This parser does
        // nothing with its length or its elements; it forwards the result as is.
        vectorGuildMyst_SelfRank Data;vectorGuildMyst_SelfRank.Read(ins, out Data);
        receiver.On_GuildMyst_GetRankList_Self_succeed(Data);
    }

    private static void __parse__On_GuildMyst_GetRankList_Self_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_GetRankList_Self_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_GetRankList_Guild_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The guild rank list is decoded entirely by its vector type's Read and forwarded
        // unchanged.
        vectorGuildMyst_GuildRank Data;vectorGuildMyst_GuildRank.Read(ins, out Data);
        receiver.On_GuildMyst_GetRankList_Guild_succeed(Data);
    }

    private static void __parse__On_GuildMyst_GetRankList_Guild_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_GetRankList_Guild_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_GetRankList_GuildMember_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The member rank list is decoded by vectorGuildMyst_GuildMemberRank.Read and forwarded
        // unchanged.
        vectorGuildMyst_GuildMemberRank Data;vectorGuildMyst_GuildMemberRank.Read(ins, out Data);
        receiver.On_GuildMyst_GetRankList_GuildMember_succeed(Data);
    }

    private static void __parse__On_GuildMyst_GetRankList_GuildMember_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_GetRankList_GuildMember_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_GetDefenseCards_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The ErrorIndex for a failed GetDefenseCards is read and forwarded like every other
        // failure.
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_GetDefenseCards_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_SetDefenseCards_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // No payload is read. Any bytes after the method ID stay unread in the packet.
        receiver.On_GuildMyst_SetDefenseCards_succeed();
    }

    private static void __parse__On_GuildMyst_SetDefenseCards_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_SetDefenseCards_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_ReliveCard_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // Slot is read as a signed int and passed on with no range check at this layer.
        int Slot = ins.ReadInt();
        receiver.On_GuildMyst_ReliveCard_succeed(Slot);
    }

    private static void __parse__On_GuildMyst_ReliveCard_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_ReliveCard_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_ClearFightCoolTime_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // No payload follows the method ID for this success message.
        receiver.On_GuildMyst_ClearFightCoolTime_succeed();
    }

    private static void __parse__On_GuildMyst_ClearFightCoolTime_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_ClearFightCoolTime_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_SearchOpponent_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // NextChangeTime has to be read before Opponent because that is its position in the
        // stream. The same two reads appear in ChangeOpponent_succeed, so the two must be changed
        // together.
        uint NextChangeTime = ins.ReadUint();
        GuildMyst_Opponent Opponent;GuildMyst_Opponent.Read(ins, out Opponent);
        receiver.On_GuildMyst_SearchOpponent_succeed(NextChangeTime, Opponent);
    }

    private static void __parse__On_GuildMyst_SearchOpponent_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_SearchOpponent_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_Gaming_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The receiver is called without reading anything more from the packet.
        receiver.On_GuildMyst_Gaming_succeed();
    }

    private static void __parse__On_GuildMyst_Gaming_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_Gaming_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_StartFight_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // This failure is dispatched like the others even though this receiver has no StartFight
        // success handler. The ID alone decides which method is called.
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_StartFight_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_StartFightPvp_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // No payload is read for this message.
        receiver.On_GuildMyst_StartFightPvp_succeed();
    }

    private static void __parse__On_GuildMyst_FightOverPvp_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The FightInfo after a PvP fight uses the same decoder as the info messages above.
        GuildMyst_FightInfo Data;GuildMyst_FightInfo.Read(ins, out Data);
        receiver.On_GuildMyst_FightOverPvp_succeed(Data);
    }

    private static void __parse__On_GuildMyst_FightOverPvp_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_FightOverPvp_failed(ErrorIndex);
    }

    private static void __parse__On_GuildMyst_ChangeOpponent_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The layout matches SearchOpponent_succeed: an unsigned time first, then the opponent
        // record.
        uint NextChangeTime = ins.ReadUint();
        GuildMyst_Opponent Opponent;GuildMyst_Opponent.Read(ins, out Opponent);
        receiver.On_GuildMyst_ChangeOpponent_succeed(NextChangeTime, Opponent);
    }

    private static void __parse__On_GuildMyst_ChangeOpponent_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        // The ChangeOpponent failure carries only the error value.
        EServerErrorType ErrorIndex;EServerErrorType.Read(ins, out ErrorIndex);
        receiver.On_GuildMyst_ChangeOpponent_failed(ErrorIndex);
    }

    /// <summary>
    /// Reads the method ID at the current read position and dispatches to the matching parser. An
    /// unknown ID returns false after the four ID bytes have already been read.
    /// </summary>
    public static bool Parse(ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver, Packet pak)
    {
        int methodId = 0;
        // The first int at the current read position is taken as the method ID. Every parser
        // assumes the packet is positioned just past it, so nothing may be read between this line
        // and the switch.
        methodId = pak.ReadInt();
        // Each case calls exactly one parser and then returns true. Example: if the ID equals
        // uMethodID_GuildMyst_ReliveCard_succeed and the next int is 3, the receiver gets
        // On_GuildMyst_ReliveCard_succeed(3) and Parse returns true. Adding a message needs a
        // constant in ProtocolGuildMyst_Game_Client_METHOD, a parser, an interface method and a
        // case here.
        switch (methodId)
        {
            // Case labels must be compile-time constants, and no two may share a value, or the
            // switch will not compile.
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_Time_notify:
                // True is returned as soon as the parser returns. Parse does not check that the
                // packet was read to its end.
                __parse__On_GuildMyst_Time_notify(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_OnlineCount_notify:
                __parse__On_GuildMyst_OnlineCount_notify(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_InfoUpdate_notify:
                __parse__On_GuildMyst_InfoUpdate_notify(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetInfo_succeed:
                __parse__On_GuildMyst_GetInfo_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetInfo_failed:
                __parse__On_GuildMyst_GetInfo_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Self_succeed:
                __parse__On_GuildMyst_GetRankList_Self_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Self_failed:
                __parse__On_GuildMyst_GetRankList_Self_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Guild_succeed:
                __parse__On_GuildMyst_GetRankList_Guild_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Guild_failed:
                __parse__On_GuildMyst_GetRankList_Guild_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_GuildMember_succeed:
                __parse__On_GuildMyst_GetRankList_GuildMember_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_GuildMember_failed:
                __parse__On_GuildMyst_GetRankList_GuildMember_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetDefenseCards_failed:
                __parse__On_GuildMyst_GetDefenseCards_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SetDefenseCards_succeed:
                __parse__On_GuildMyst_SetDefenseCards_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SetDefenseCards_failed:
                __parse__On_GuildMyst_SetDefenseCards_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ReliveCard_succeed:
                __parse__On_GuildMyst_ReliveCard_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ReliveCard_failed:
                __parse__On_GuildMyst_ReliveCard_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ClearFightCoolTime_succeed:
                __parse__On_GuildMyst_ClearFightCoolTime_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ClearFightCoolTime_failed:
                __parse__On_GuildMyst_ClearFightCoolTime_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SearchOpponent_succeed:
                __parse__On_GuildMyst_SearchOpponent_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SearchOpponent_failed:
                __parse__On_GuildMyst_SearchOpponent_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_Gaming_succeed:
                __parse__On_GuildMyst_Gaming_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_Gaming_failed:
                __parse__On_GuildMyst_Gaming_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_StartFight_failed:
                __parse__On_GuildMyst_StartFight_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_StartFightPvp_succeed:
                __parse__On_GuildMyst_StartFightPvp_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_FightOverPvp_succeed:
                __parse__On_GuildMyst_FightOverPvp_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_FightOverPvp_failed:
                __parse__On_GuildMyst_FightOverPvp_failed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ChangeOpponent_succeed:
                __parse__On_GuildMyst_ChangeOpponent_succeed(pak, receiver);
                return true;
            case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ChangeOpponent_failed:
                __parse__On_GuildMyst_ChangeOpponent_failed(pak, receiver);
                return true;
            // For an unknown ID no receiver method is called and no further bytes are read. The
            // only change to the packet is the ID read above.
            default:
                return false;
        }
    }
}
