/// <summary>
/// What the server can call on the client for the guild myst event. SessionMystClent implements it;
/// ProtocolGuildMyst_Game_Client_ReceiveCallback.Parse reads a packet and calls the matching handler.
/// </summary>
public interface ProtocolGuildMyst_Game_Client_ICallbackReceiver
{
    /// <summary>
    /// The parser calls this only after all five values have been read, passing them in the order
    /// they appear in the packet. A change to this parameter list must be matched in the parser's
    /// reads and in its call.
    /// </summary>
    void On_GuildMyst_Time_notify(vectorGuildMyst_ActivityTime ActivityTime, vectorGuildInfos_CoolTimeAndCost CoolTimeAndCost, vectorGuildInfos_GamingCost GamingCost, int BaseScore, int ChangeOpponentCostGold);
    /// <summary>
    /// OnlineCount arrives as a signed int read straight from the packet, and the parser passes it
    /// on unchanged.
    /// </summary>
    void On_GuildMyst_OnlineCount_notify(int OnlineCount);
    void On_GuildMyst_InfoUpdate_notify(GuildMyst_FightInfo Data);
    void On_GuildMyst_GetInfo_succeed(GuildMyst_FightInfo Data);
    /// <summary>
    /// Every _failed handler receives only the EServerErrorType read from the packet. No other
    /// field comes with a failure message, so any context has to come from the handler's own state.
    /// </summary>
    void On_GuildMyst_GetInfo_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_GetRankList_Self_succeed(vectorGuildMyst_SelfRank Data);
    void On_GuildMyst_GetRankList_Self_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_GetRankList_Guild_succeed(vectorGuildMyst_GuildRank Data);
    void On_GuildMyst_GetRankList_Guild_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_GetRankList_GuildMember_succeed(vectorGuildMyst_GuildMemberRank Data);
    void On_GuildMyst_GetRankList_GuildMember_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_GetDefenseCards_failed(EServerErrorType ErrorIndex);
    /// <summary>
    /// Handlers with no parameters are called on the method ID alone. Their parser reads nothing
    /// more from the packet.
    /// </summary>
    void On_GuildMyst_SetDefenseCards_succeed();
    void On_GuildMyst_SetDefenseCards_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_ReliveCard_succeed(int Slot);
    void On_GuildMyst_ReliveCard_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_ClearFightCoolTime_succeed();
    void On_GuildMyst_ClearFightCoolTime_failed(EServerErrorType ErrorIndex);
    /// <summary>
    /// NextChangeTime is an unsigned value read ahead of the opponent record.
    /// ChangeOpponent_succeed below receives the same pair in the same order.
    /// </summary>
    void On_GuildMyst_SearchOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent);
    void On_GuildMyst_SearchOpponent_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_Gaming_succeed();
    void On_GuildMyst_Gaming_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_StartFight_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_StartFightPvp_succeed();
    void On_GuildMyst_FightOverPvp_succeed(GuildMyst_FightInfo Data);
    void On_GuildMyst_FightOverPvp_failed(EServerErrorType ErrorIndex);
    void On_GuildMyst_ChangeOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent);
    void On_GuildMyst_ChangeOpponent_failed(EServerErrorType ErrorIndex);
}
