/// <summary>
/// Method IDs of the guild myst protocol. No list of them came with the sources; each value here is
/// worked out by the rule that yields every ID of ProtocolGame_METHOD and ProtocolBattle_METHOD:
/// h = h * 131 + c over the characters of "uMethodID_" + name (32-bit), masked to 31 bits.
/// </summary>
public class ProtocolGuildMyst_Game_Client_METHOD
{
    /// <summary>
    /// The constants run in ordinal order of their names, not grouped by request. Each value must
    /// stay the 31-bit hash of its own name, so renaming a constant means working out its value
    /// again. Being const, each value is compiled into every caller, which must be rebuilt when a
    /// value changes.
    /// </summary>
    public const int uMethodID_GuildMyst_ChangeOpponent_failed = 1024167710;
    public const int uMethodID_GuildMyst_ChangeOpponent_succeed = 634063849;
    public const int uMethodID_GuildMyst_ClearFightCoolTime_failed = 653572994;
    public const int uMethodID_GuildMyst_ClearFightCoolTime_succeed = 1478279957;
    public const int uMethodID_GuildMyst_FightOverPvp_failed = 1000939677;
    public const int uMethodID_GuildMyst_FightOverPvp_succeed = 1886158822;
    public const int uMethodID_GuildMyst_Gaming_failed = 53541980;
    public const int uMethodID_GuildMyst_Gaming_succeed = 183628451;
    public const int uMethodID_GuildMyst_GetDefenseCards_failed = 1193041132;
    public const int uMethodID_GuildMyst_GetInfo_failed = 1790421057;
    public const int uMethodID_GuildMyst_GetInfo_succeed = 81520850;
    /// <summary>
    /// The 31-bit mask keeps every value here between 0 and 2147483647, so all fit a signed int
    /// without going negative.
    /// </summary>
    public const int uMethodID_GuildMyst_GetRankList_Guild = 1690441263;
    /// <summary>
    /// GuildMember sorts before Guild_failed because 'M' comes before '_', which splits the
    /// GetRankList_Guild names around it.
    /// </summary>
    public const int uMethodID_GuildMyst_GetRankList_GuildMember_failed = 355123971;
    public const int uMethodID_GuildMyst_GetRankList_GuildMember_succeed = 1036163608;
    public const int uMethodID_GuildMyst_GetRankList_Guild_failed = 2019786369;
    public const int uMethodID_GuildMyst_GetRankList_Guild_succeed = 63605650;
    public const int uMethodID_GuildMyst_GetRankList_Self = 351074128;
    public const int uMethodID_GuildMyst_GetRankList_Self_failed = 1545136876;
    public const int uMethodID_GuildMyst_GetRankList_Self_succeed = 161547859;
    public const int uMethodID_GuildMyst_InfoUpdate_notify = 1045283896;
    public const int uMethodID_GuildMyst_OnlineCount_notify = 874481601;
    public const int uMethodID_GuildMyst_ReliveCard_failed = 1301245352;
    public const int uMethodID_GuildMyst_ReliveCard_succeed = 424012935;
    public const int uMethodID_GuildMyst_SearchOpponent_failed = 721412582;
    public const int uMethodID_GuildMyst_SearchOpponent_succeed = 1775331393;
    public const int uMethodID_GuildMyst_SetDefenseCards_failed = 645110608;
    public const int uMethodID_GuildMyst_SetDefenseCards_succeed = 369707391;
    /// <summary>
    /// StartFightPvp sorts ahead of StartFight_failed because 'P' comes before '_'.
    /// </summary>
    public const int uMethodID_GuildMyst_StartFightPvp_succeed = 835621414;
    public const int uMethodID_GuildMyst_StartFight_failed = 1412722541;
    public const int uMethodID_GuildMyst_Time_notify = 215070854;
}
