using System.Collections.Generic;

/// <summary>
/// The logged-in player's state: the reply handlers of SessionGameClient fill it from the server's
/// messages, and the panels read it. Collections the panels use before the server has sent them
/// start empty; the ones left null mean "not received yet" to their readers.
/// </summary>
public class PlayerInfomation
{
    private static PlayerInfomation s_Instance;

    public static PlayerInfomation Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new PlayerInfomation();
            return s_Instance;
        }
    }

    #region Account and login

    /// <summary>PlayerPrefs key of how the player last logged in (Panel_StartNew.LoginType).</summary>
    public readonly string KEY_LoginType = "KEY_LoginType";

    /// <summary>Account name at the login service (for Facebook the Facebook user id).</summary>
    public string UserName = string.Empty;

    /// <summary>Password (for Facebook the access token).</summary>
    public string Password = string.Empty;

    /// <summary>Account id given by the login service.</summary>
    public string UserID = string.Empty;

    /// <summary>1 Facebook, 2 own account or guest.</summary>
    public int UserType;

    public bool IsGuest;

    /// <summary>Set once the game server accepted a login in this run.</summary>
    public bool IsLoggedIn;

    public string LoginToken = string.Empty;

    public string ServerID = string.Empty;

    public string ServerName = string.Empty;

    /// <summary>Picks the server's own home poster and news page; 0 for the common ones.</summary>
    public int ServerCode;

    /// <summary>The player's id on the game server.</summary>
    public long CharacterID;

    /// <summary>Account name as the game server knows it.</summary>
    public string UserNameServer = string.Empty;

    public string NickName = string.Empty;

    /// <summary>Invite code of this player, empty until the server gives one.</summary>
    public string Friendreferrer = string.Empty;

    public int TutorialState;

    public void SetTutorialState(int state)
    {
        TutorialState = state;
    }

    #endregion

    #region Level, money and energy

    public int Level;

    public int EXP;

    public int NeedExp;

    /// <summary>Level and experience before the last battle, for the result screens.</summary>
    public int PrevLevel;

    public int PrevExp;

    public int PrevNeedExp;

    /// <summary>Levels reached whose unlocks have not been shown yet.</summary>
    public List<int> UnlockInfo = new List<int>();

    public int Coin;

    public int Gold;

    public int Soul;

    public int Energy;

    public int EnergyMax;

    /// <summary>Server time (Unix seconds) of the energy recovery timer, as the server sends it.</summary>
    public long EnergyUpdateTime;

    public int SkillPoint;

    public int SkillPointMax;

    public long SkillPointUpdateTime;

    public int pvpMoney;

    public int BossMoney;

    public int LostIslandMoney;

    public int Fight5Money;

    /// <summary>Times bought today (coins, raid boss tries, arena tries, energy, lost island resets).</summary>
    public int CoinBuy;

    public int BossBuyNum;

    public int PvpBuyNum;

    public int HopeBuyNum;

    public int resetNum;

    /// <summary>When set, MaxBuyHopeNum replaces the VIP level's limit on energy purchases.</summary>
    public bool BuyHopeFlag;

    public int MaxBuyHopeNum;

    public int ShopFreeDrawCount;

    #endregion

    #region VIP and charging

    public int VIPLevel;

    /// <summary>Gold charged in all, which sets the VIP level.</summary>
    public int VIPGold;

    public int VipMaxLevel;

    /// <summary>Charged gold the next VIP level needs (the top level's own at the top).</summary>
    public int VIPNextGold
    {
        get
        {
            VIPLevelData data;
            if (DataManager.Instance.VIPLevelData.TryGetValue(VIPLevel + 1, out data) || DataManager.Instance.VIPLevelData.TryGetValue(VIPLevel, out data))
                return data.SpendMoney;
            return 0;
        }
    }

    /// <summary>Gold still to charge for the next VIP level.</summary>
    public int VIPNeedGold
    {
        get { return System.Math.Max(0, VIPNextGold - VIPGold); }
    }

    public bool isFirstCharged;

    /// <summary>Whether the first-charge reward has been taken.</summary>
    public bool isGotten;

    /// <summary>Charge ids already charged once (their first-charge bonus is used).</summary>
    public Dictionary<int, int> firstRechardData = new Dictionary<int, int>();

    /// <summary>Days left on the gold month card; -1 when the player has none.</summary>
    public int GoldMonthCardLeftDay = -1;

    public int GoldMonthCardTimeOut;

    public E_MonthCardType GoldMonthCardType = new E_MonthCardType();

    public int FunctionMonthCardLeftDay;

    public int FunctionMonthCardTimeOut;

    /// <summary>Set while a month card is being bought.</summary>
    public bool IsChargeMonthCard;

    #endregion

    #region Bags and decks

    public int BagCardCapacity;

    public int BagEquipmentCapacity;

    public int BagBankCapacity;

    /// <summary>Cards by bag slot.</summary>
    public Dictionary<int, CardInfo> CardData = new Dictionary<int, CardInfo>();

    /// <summary>Equipment by bag slot.</summary>
    public Dictionary<int, EquipmentInfo> EquipmentBagData = new Dictionary<int, EquipmentInfo>();

    public BankBag BankBagData = new BankBag();

    /// <summary>Attack decks by deck id.</summary>
    public Dictionary<int, DeckInfo> DeckData = new Dictionary<int, DeckInfo>();

    /// <summary>The arena defence deck.</summary>
    public DeckInfo DefDeck = new DeckInfo();

    /// <summary>Own cards of the deck last taken into battle.</summary>
    public List<CardInfo> PreBattleDeck = new List<CardInfo>();

    /// <summary>Left-times counters by EKeyType.</summary>
    public Dictionary<int, keyValueInfo> KeyValueRMap = new Dictionary<int, keyValueInfo>();

    #endregion

    #region Maps and battles

    /// <summary>EGameType of the battle being started.</summary>
    public int GameType;

    /// <summary>Map of the battle being started: a level id, 10000 for the tutorial, or negative for
    /// the other modes (-1 arena, -2 lost island, -3 mine, -4 five-battle, -5 guild myst).</summary>
    public int MapID;

    /// <summary>Furthest normal, hard and nightmare levels passed.</summary>
    public int MissionState;

    public int MissionStateHard;

    public int MissionStatenigHtmare;

    /// <summary>Level last entered from the level screen, and whether its result is still to be shown there.</summary>
    public int Last_MissionState;

    public bool LastShowMatchState;

    /// <summary>Set when a PvE start failed for energy or tries: the success popup of the purchase
    /// that lets it repeat is skipped once.</summary>
    public bool IsNotNormalShowSuccess;

    public mapIntInt MapStarInfo = new mapIntInt();

    public StarRewardDataMap MapStarRewardData = new StarRewardDataMap();

    public StarRewardMap MapStarRewardInfo = new StarRewardMap();

    public mapIntInt openMapIDs = new mapIntInt();

    public mapIntInt nextOpenMap = new mapIntInt();

    public IDSMapSwithDataMap mapSwithData = new IDSMapSwithDataMap();

    /// <summary>Event level reached by big map id; null until the server sends it.</summary>
    public mapIntInt EventMapLevelInfo;

    public mapIntInt CompletePveMapId = new mapIntInt();

    public SPveMapCount pveMapCountInfo;

    public int LostIslandID;

    /// <summary>Non-zero while a lost island reward waits to be taken.</summary>
    public int islandReward;

    public SIslandMemberInfo sSIslandMemberInfo;

    public int reviveLostislandNum;

    /// <summary>Battle report to replay in the battle scene, taken by the scene when it starts.</summary>
    public SBattlefieldReplyInfo ReplayFile;

    #endregion

    #region Events and rewards

    public SPVEActivityRelate PveActivityRelate;

    /// <summary>1 while the PvE event runs.</summary>
    public int PveEventIsEvent;

    /// <summary>Server times (Unix seconds) of the PvE event.</summary>
    public int EventEndTime;

    public int PointEndTime;

    public int DoubleBeginTime;

    public int DoubleEndTime;

    public int PveEventTodayRank;

    public int PveEventAllTodayRank;

    public SDayOnlineRewardInfo OnlineRewardInfo;

    public SDayReward DayRewrad;

    public mapIntInt dayRewardVipMap = new mapIntInt();

    public Dictionary<int, SLevelupReward> LevelupReward = new Dictionary<int, SLevelupReward>();

    public Dictionary<int, SDailyMissionTrackInfo> DailyMissionInfo = new Dictionary<int, SDailyMissionTrackInfo>();

    /// <summary>Completed achievements, true once their reward is taken.</summary>
    public Dictionary<int, bool> AchievementRewardFlag = new Dictionary<int, bool>();

    public Dictionary<int, CriteriaProgress> AchievementProgress = new Dictionary<int, CriteriaProgress>();

    public SSevenDaysData sSevenDaysData;

    public Dictionary<long, SMailInfo> Mails = new Dictionary<long, SMailInfo>();

    /// <summary>Push notification switches by type, 1 on.</summary>
    public vectorInt NotificationVec = new vectorInt();

    #endregion

    #region Arena and bosses

    public int pvpLeftNum;

    /// <summary>Server time (Unix seconds) when the next arena fight is allowed.</summary>
    public long PvpNextTime;

    public int PVPRank;

    public int PVPRank_Old;

    public int PVPRewardNum;

    public int PVPrewardHour;

    /// <summary>The arena's matched opponents, in the reply's order.</summary>
    public Dictionary<int, PlayerInfo> PvPOpponentInfos = new Dictionary<int, PlayerInfo>();

    public string SelectOpponentName = string.Empty;

    /// <summary>Battle reports by id.</summary>
    public Dictionary<long, SBattlefieldReport> AttackReport = new Dictionary<long, SBattlefieldReport>();

    public Dictionary<long, SBattlefieldReport> DefenceReport = new Dictionary<long, SBattlefieldReport>();

    public Dictionary<long, SBattlefieldReport> MineAttackReport = new Dictionary<long, SBattlefieldReport>();

    public Dictionary<long, SBattlefieldReport> MineDefenceReport = new Dictionary<long, SBattlefieldReport>();

    public int BossLeftNum;

    /// <summary>Index of the chosen raid boss drop.</summary>
    public int RaidBossDropIdIndex;

    /// <summary>An elite boss just found, not yet seen in the boss list.</summary>
    public SBossInfo NewEliteBoss;

    public mapInt64Int ElitebossAttackNumMap = new mapInt64Int();

    /// <summary>Panel to return to after a boss fight.</summary>
    public string BossEndBackPanelName = string.Empty;

    public Fight5_Data Fight5Data;

    /// <summary>Five-battle scores before the last fight, for its result screen.</summary>
    public int BeforeTodayScore;

    public int BeforeRound;

    public int BeforeRoundScore;

    /// <summary>Server times (Unix seconds): end of the five-battle season, start and end of its prize time.</summary>
    public uint FiveBattleOverTime;

    public uint ParzeStartTime;

    public uint ParzeOverTime;

    #endregion

    #region Mines

    public vectorMineHoleSimpleInfo MineinfoSimpleVec = new vectorMineHoleSimpleInfo();

    public PlayerManageMineHoleInfo ManageMineInfoSimple;

    public List<MineHoleInviteInfo> MineHoleInviteInfoList = new List<MineHoleInviteInfo>();

    public vectorMineHoleSimpleInfo MyAssistantMineInfoList = new vectorMineHoleSimpleInfo();

    /// <summary>The mines the player may hold at a time: the VIP level's MineMaxNum.</summary>
    public int MineMaxNum
    {
        get { return DataManager.Instance.VIPnewVIPData.ContainsKey(VIPLevel) ? DataManager.Instance.VIPnewVIPData[VIPLevel].MineMaxNum : 0; }
    }

    #endregion

    #region Friends and chat

    /// <summary>Friends and friend requests by account.</summary>
    public Dictionary<string, PlayerInfo> FriendDict = new Dictionary<string, PlayerInfo>();

    public Dictionary<string, PlayerInfo> FriendApplicantDict = new Dictionary<string, PlayerInfo>();

    public int FriendMaxNum;

    /// <summary>A player to offer a friend request to after the current screen.</summary>
    public PlayerInfo NewFriend;

    public ChatHistory SavedChatInfo = new ChatHistory();

    #endregion

    #region Guild

    /// <summary>The player's guild; null when the player has none.</summary>
    public MyClanInfo Clan;

    /// <summary>Guild asked to join, reported once the server confirms.</summary>
    public int CurrentJoinClanID;

    /// <summary>Set once the server has told the player's guild id in this session.</summary>
    public bool IsPostGuildId;

    public int TodayGuildLevel;

    public long GuildLivenessMax;

    /// <summary>Guild daily event status by event index; null until the server sends it.</summary>
    public mapIntInt GuildDailyStatus;

    /// <summary>Energy received from guild members today.</summary>
    public int RecvHopeNum;

    public MapHireCardInfo MyHireCardMap = new MapHireCardInfo();

    public MapPlayerHireCardInfo GuildHireCardMap = new MapPlayerHireCardInfo();

    public MapGuildMemberUseInfo GuildUseCardMap = new MapGuildMemberUseInfo();

    public int GuildExpeditionEnergy;

    public SPlayerGuildExpeditionInfo sPlayerGuildExpeditionInfo;

    /// <summary>Guild expeditions by id; null until the server sends them.</summary>
    public MapGuildExpeditionTask guildExpeditionMap;

    public MapExpeditionReset ExpeditionData;

    public SExpeditionTaskDB ExpeditionTaskData;

    public vectorGuildMyst_ActivityTime MystActivityTime;

    public GuildMyst_CoolTimeAndCost MystBattleReset;

    public GuildMyst_CoolTimeAndCost MystBattleCardCost;

    public vectorGuildInfos_GamingCost MystGamingCost;

    public int Myst_AddBasePoint;

    public int ChangeOpponentCostGold;

    public int MystOnlineCount;

    public GuildMyst_FightInfo GuildMystFightInfo;

    #endregion
}
