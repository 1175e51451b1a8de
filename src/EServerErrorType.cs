/// <summary>
/// Maps the integer result codes carried in packets to names that code can test against, print and
/// localise. Each code is an int constant, numbered from 0 to 393 with no gaps, and enumstrings
/// holds the same names in the same order, so a code is also its own index into that table. An
/// instance wraps one code in _value. Read builds a fresh instance from a Packet and Write sends
/// one back, Get and Set expose the number, and GetString or GetLocalizedString turn it into text.
/// Alias constants give more names to existing numbers, and four static instances wrap fixed codes.
/// </summary>
public class EServerErrorType
{
/// <summary>
/// eSuccess through eNicknameInvalid fill 0 to 11 and start the numbering. 0 is the value every
/// success alias further down resolves to. The parameterless constructor also stores 0, so a new
/// instance reads as eSuccess until Read or Set changes it.
/// </summary>
public const int eSuccess = 0;
public const int eUnknownError = 1;
public const int eWrongAccountOrPwd = 2;
public const int eUserAlreadyOnline = 3;
public const int eAccountFreezed = 4;
public const int eLoginProgress = 5;
public const int eInvalidTicket = 6;
public const int eSystemError = 7;
public const int eWebLoginTimeOut = 8;
public const int eUserBeAttacked = 9;
public const int eNeedNickname = 10;
public const int eNicknameInvalid = 11;
/// <summary>
/// eGS_NoError is 12, not 0, so a test against eSuccess or against zero does not match it. eGS_
/// codes run from here to 50, stop for 51 to 53, resume at 54 to 68, and appear again at 173, 176,
/// 191 and 192. A range check written for the prefix therefore has to cover several spans.
/// </summary>
public const int eGS_NoError = 12;
public const int eGS_InvalidPlayer = 13;
public const int eGS_NoCharacter = 14;
public const int eGS_AlreadyInSameGame = 15;
public const int eGS_NoSuchGameServer = 16;
public const int eGS_GameServerFull = 17;
public const int eGS_NotInGameServer = 18;
public const int eGS_AlreadyInSameChannel = 19;
public const int eGS_AlreadyInChannel = 20;
public const int eGS_NoSuchChannel = 21;
public const int eGS_ChannelFull = 22;
public const int eGS_AlreadyInSameRoom = 23;
public const int eGS_NoSuchRoom = 24;
public const int eGS_RoomFull = 25;
public const int eGS_NoJoinableRoom = 26;
public const int eGS_RoomStarted = 27;
public const int eGS_RoomNameError = 28;
public const int eGS_SeatPlayerExist = 29;
public const int eGS_SeatIdxInvalid = 30;
public const int eGS_NotRMoneyoomMaster = 31;
public const int eGS_UserStateError = 32;
public const int eGS_UserNotInChannel = 33;
public const int eGS_UserNotInRoom = 34;
public const int eGS_UserNotInline = 35;
public const int eGS_LessMoney_Coin = 36;
public const int eGS_LessMoney_Gold = 37;
public const int eGS_LessMoney_FriendPoint = 38;
public const int eGS_LessMoney_Crystal = 39;
public const int eGS_LessEnergy = 40;
public const int eGS_LessPveActivity = 41;
public const int eGS_Virago = 42;
public const int eGS_MapError = 43;
public const int eGS_NoEnergy = 44;
public const int eGS_FriendCardError = 45;
public const int eGS_UserGameTypeError = 46;
public const int eGS_CardRegionError = 47;
public const int eGS_LevelNotMatch = 48;
public const int eGS_CardNotmatch = 49;
public const int eGS_LessPvPLeftNum = 50;
/// <summary>
/// 51 to 53 break the eGS_ run. eCreateAccount_NicknameExist (52) is the value the ESET_UserExist
/// alias resolves to.
/// </summary>
public const int eCreateAccount_ParamError = 51;
public const int eCreateAccount_NicknameExist = 52;
public const int eRename_NicknameExist = 53;
public const int eGS_NOOpponent = 54;
public const int eGS_SearchPvPTimeLimit = 55;
public const int eGS_Report_NoExist = 56;
public const int eGS_ChatTypeError = 57;
public const int eGS_ChatInTime = 58;
public const int eGS_ChatNoItem = 59;
public const int eGS_ChatShutup = 60;
public const int eGS_ChatNotFriend = 61;
public const int eGS_SkillSing = 62;
public const int eGS_SkillBeginSing = 63;
public const int eGS_SkillColding = 64;
public const int eGS_SkillExist = 65;
public const int eGS_SkillIDInvalid = 66;
public const int eGS_StatusIDInvalid = 67;
public const int eGS_EffectIDInvalid = 68;
/// <summary>
/// The eFriendError_ block holds fourteen consecutive codes, 69 to 82.
/// </summary>
public const int eFriendError_NoExist = 69;
public const int eFriendError_AddSelf = 70;
public const int eFriendError_Offline = 71;
public const int eFriendError_NotFriend = 72;
public const int eFriendError_AlreadyFriend = 73;
public const int eFriendError_FullFriend = 74;
public const int eFriendError_TargetFriendFull = 75;
public const int eFriendError_DeleteFull = 76;
public const int eFriendError_FullFriendApply = 77;
public const int eFriendError_HaveApply = 78;
public const int eFriendError_HaveBeApply = 79;
public const int eFriendError_HaveGiveEnergy = 80;
public const int eFriendError_HaveGetEnergy = 81;
public const int eFriendError_NotBeApply = 82;
/// <summary>
/// eItemError_ codes fill 83 to 130 here and reappear at 220 and at 226 to 228. New codes go at the
/// end of the list. Inserting one here would renumber everything after it and put every later name
/// at the wrong enumstrings index. Because these are const, their values are copied into calling
/// code at compile time, so a changed number only takes effect where callers are rebuilt.
/// </summary>
public const int eItemError_rareItemSellOut = 83;
public const int eItemError_NoExist = 84;
public const int eItemError_BuyCantFindItem = 85;
public const int eItemError_BuyCountBeyondLimit = 86;
public const int eItemError_NotEnoughMoneny = 87;
public const int eItemError_CantSellItem = 88;
public const int eItemError_CantCarryMoreofThis = 89;
public const int eItemError_BagFull = 90;
public const int eItemError_CardBagFull = 91;
public const int eItemError_CantSplitItem = 92;
public const int eItemError_SplitMoreThanCount = 93;
public const int eItemError_CantBeSwapped = 94;
public const int eItemError_CantBeEquiped = 95;
public const int eItemError_FirstSlotNotEmpty = 96;
public const int eItemError_EquipmentSlotAvailable = 97;
public const int eItemError_CampLimit = 98;
public const int eItemError_InBattle = 99;
public const int eItemError_AlreadyAdded = 100;
public const int eItemError_AlreadyEquiped = 101;
public const int eItemError_CantBeUnEquiped = 102;
public const int eItemError_SellOut = 103;
public const int eItemError_NoEquipCard = 104;
public const int eItemError_Card_Maxlevel = 105;
public const int eItemError_Card_Levelup_param = 106;
public const int eItemError_Card_NotEnoughMoneny = 107;
public const int eItemError_CardSlot_NoExist = 108;
public const int eItemError_CardSlot_SkillNotMatching = 109;
public const int eItemError_NoSmallGameTicket = 110;
public const int eItemError_Card_AttributeMax = 111;
public const int eItemError_SkillNotExist = 112;
public const int eItemError_SkillPointInvalid = 113;
public const int eItemError_SkillPointExceed = 114;
public const int eItemError_SpeedUpTypeError = 115;
public const int eItemError_LessSoul = 116;
public const int eItemError_Cardset_NoExist = 117;
public const int eItemError_Cardset_AlreadyGet = 118;
public const int eItemError_Cardset_NotFull = 119;
public const int eItemError_EvolveCard_NotMaxLevel = 120;
public const int eItemError_EvolveCard_EatCardError = 121;
public const int eItemError_EvolveCard_HighestLevel = 122;
public const int eItemError_PVPCOOLDOWNTIME = 123;
public const int eItemError_NoPVPCOOLDOWN = 124;
public const int eItemError_LevelupEquip_LessMaterial = 125;
public const int eItemError_MaterialNotExist = 126;
public const int eItemError_LevelupEquip_Fail = 127;
public const int eItemError_WrongMaterial = 128;
public const int eItemError_MaxEnergy = 129;
public const int eItemError_UnEquipCardArray_valid_slot = 130;
/// <summary>
/// 131 to 133 are single codes between the item and mail blocks. Each still needs its name at the
/// matching index, for example eExceedFreeDrawCount is enumstrings[132].
/// </summary>
public const int eExtendError_Max = 131;
public const int eExceedFreeDrawCount = 132;
public const int eNotInTime_hope_send = 133;
/// <summary>
/// The eMailError_ block holds eleven codes, 134 to 144.
/// </summary>
public const int eMailError_MailSendFull = 134;
public const int eMailError_MailRecvFull = 135;
public const int eMailError_MailPlayerNotExist = 136;
public const int eMailError_MailLessMoney = 137;
public const int eMailError_MailInBlackList = 138;
public const int eMailError_MailParamError = 139;
public const int eMailError_MailStateError = 140;
public const int eMailError_MailItemSlotError = 141;
public const int eMailError_MailTooLong = 142;
public const int eMailError_MailCannotToSelf = 143;
public const int eMailError_MailNotExist = 144;
/// <summary>
/// 145 to 161 hold short runs of one to three codes under different prefixes, one after another.
/// </summary>
public const int eDayRewardError_AlreadyGet = 145;
public const int eDayRewardError_NotComplete = 146;
public const int eVipError_AlreadyGetFreeVip = 147;
public const int eLeaderboardError_Param = 148;
public const int eRevengePvPError_NobattleReport = 149;
public const int eRevengePvPError_AlreadyRevenge = 150;
public const int eRevengePvPError_InProtect = 151;
public const int eReplayBattleError_NoExist = 152;
public const int eBattleError_MatchError = 153;
public const int eBattleError_VerificationTimeout = 154;
public const int eEvent_MapLocked = 155;
public const int eBoss_NotExist = 156;
public const int eBoss_TypeError = 157;
public const int eEviveError_Max = 158;
public const int eDayOnlineRewardError_NoExist = 159;
public const int eDayOnlineRewardError_AlreadyGet = 160;
public const int eDayOnlineRewardError_NotFinish = 161;
/// <summary>
/// eMission_ codes take 162 to 166, five in a row.
/// </summary>
public const int eMission_NotFound = 162;
public const int eMission_AlreadyAccepted = 163;
public const int eMission_NotAccept = 164;
public const int eMission_HaveCommit = 165;
public const int eMission_NotFinish = 166;
public const int eFriendcodeError_NotExist = 167;	
public const int ePlaynomics_AlreadyUsed = 168;
public const int ePlaynomics_NotExist = 169;
public const int ePlaynomics_ShopItemNotExist = 170;
public const int ePlaynomics_MainTypeError = 171;
public const int ePlaynomics_SubTypeError = 172;
public const int eGS_CurrencyTypeError = 173;
public const int eNoLevelUpreward = 174;
public const int eBattleError_Cheat = 175;
public const int eGS_LessBossEnergy = 176;
/// <summary>
/// eEquip_ codes run from 177 to 185, and eCardSplit_ codes follow at 186 to 190.
/// </summary>
public const int eEquip_CardNotExist = 177;
public const int eEquip_EquipNotExist = 178;
public const int eEquip_EquipTypeNotMatch = 179;
public const int eEquip_EquipLevelNotMatch = 180;
public const int eEquip_EquipIDError = 181;
public const int eEquip_CardTypeNotMatch = 182;
public const int eEquip_HaveNoEquipMatch = 183;
public const int eEquip_splitNotExist = 184;
public const int eEquip_splitItemNotEnough = 185;
public const int eCardSplit_bagNotRight = 186;
public const int eCardSplit_splitNotExist = 187;
public const int eCardSplit_splitNotExist_In_Merge = 188;
public const int eCardSplit_splitItemNotEnough = 189;
public const int eCardSplit_CardExist = 190;
public const int eGS_CannotResetPveMapCount = 191;
public const int eGS_HaveReachPveMapMaxCount = 192;
/// <summary>
/// The three shop prefixes repeat suffixes but each gets its own numbers: eLostShop_ 193 to 198,
/// eVIPShop_ 199 to 204, ePvpShop_ 208 to 214. A handler keyed on a suffix must list every prefix's
/// value, for example ItemBeSoldOut is 195, 200 and 209.
/// </summary>
public const int eLostShop_IDError = 193;
public const int eLostShop_NotEnoughHonor = 194;
public const int eLostShop_ItemBeSoldOut = 195;
public const int eLostShop_SaveFailed = 196;
public const int eLostShop_MaxUnlockNum = 197;
public const int eLostShop_MaxRefreshNum = 198;
public const int eVIPShop_IDError = 199;
public const int eVIPShop_ItemBeSoldOut = 200;
public const int eVIPShop_SaveFailed = 201;
public const int eVIPShop_MaxUnlockNum = 202;
public const int eVIPShop_MaxRefreshNum = 203;
public const int eVIPShop_AlreadyBeUnlock = 204;
public const int eVIPlevel_notEnough = 205;
public const int eLostIsland_CannotReset = 206;
public const int eExchange_CardError = 207;
public const int ePvpShop_IDError = 208;
public const int ePvpShop_ItemBeSoldOut = 209;
public const int ePvpShop_SaveFailed = 210;
public const int ePvpShop_MaxUnlockNum = 211;
public const int ePvpShop_MaxRefreshNum = 212;
public const int ePvpShop_AlreadyBeUnlock = 213;
public const int ePvpShop_LessPvpMoney = 214;
public const int eExchange_LessEnergyStone = 215;
public const int eCardbag_TimeNotEnough = 216;
public const int eStarReward_AlreadyGot = 217;
public const int eStarReward_NotFound = 218;
public const int eStarReward_LessStar = 219;
public const int eItemError_SkillReachMaxLevel = 220;
public const int eIsland_RewardHaveGot = 221;
/// <summary>
/// eCannotBuyMore (223) is the target of the ServerErrorType_BuyCoinsMax alias.
/// </summary>
public const int eBeKickOff = 222;
public const int eCannotBuyMore = 223;
public const int eChargeReward_HaveGottenRewards = 224;
public const int eChargeReward_NotChargeGold = 225;
public const int eItemError_EquipBagFull = 226;
public const int eItemError_MaterialBagFull = 227;
public const int eItemError_Equip_Maxlevel = 228;
/// <summary>
/// eGuild_ is the largest block, 52 codes from 229 to 280. The eGuild_Myst codes sit inside it at
/// 269 to 280.
/// </summary>
public const int eGuild_JoinGuildFirst = 229;
public const int eGuild_NotThisGuild = 230;
public const int eGuild_NotEnoughtGold = 231;
public const int eGuild_NotEnoughtMoney = 232;
public const int eGuild_NameSoLong = 233;
public const int eGuild_NameEmpty = 234;
public const int eGuild_NameExists = 235;
public const int eGuild_NotEnoughtLevelLimit = 236;
public const int eGuild_ThisGuildHasEnought = 237;
public const int eGuild_NotThisMan = 238;
public const int eGuild_NoAuthorization = 239;
public const int eGuild_HaveGuild = 240;
public const int eGuild_NotBelongThisGuild = 241;
public const int eGuild_24HoursNotJoin = 242;
public const int eGuild_1HourNotJoin = 243;
public const int eGuild_LevelNotEnought = 244;
public const int eGuild_RequestNotExists = 245;
public const int eGuild_NotThisItem = 246;
public const int eGuild_HasEquip = 247;
public const int eGuild_NotEnoughtLiveness = 248;
public const int eGuild_NotThisPve = 249;
public const int eGuild_PveHasComplete = 250;
public const int eGuild_PveCount5 = 251;
public const int eGuild_PveNotCompleteBefore = 252;
public const int eGuild_AuctionNoThisItem = 253;
public const int eGuild_AuctionItemTimeOut = 254;
public const int eGuild_AuctionHasPrice = 255;
public const int eGuild_AuctionNotEnoughtDedicate = 256;
public const int eGuild_AuctionPriceSoLow = 257;
public const int eGuild_LevelHasMax = 258;
public const int eGuild_PveNotCompleteCanNotReset = 259;
public const int eGuild_PveNeverComplete = 260;
public const int eGuild_ConfigError = 261;
public const int eGuild_JobDemonTooMore = 262;
public const int eGuild_JobGuarderTooMore = 263;
public const int eGuild_HasJoinRequest = 264;
public const int eGuild_NeedCompletePve = 265;
public const int eGuild_CantBuyMorePveCount = 266;
public const int eGuild_DontNeedToBuyPveCount = 267;
public const int eGuild_SomeoneInTheBattle = 268;
public const int eGuild_MystActivityNotOpen = 269;
public const int eGuild_MystMustGuildMember = 270;
public const int eGuild_MystThisSlotNoItem = 271;
public const int eGuild_MystDataDisorder = 272;
public const int eGuild_MystNotNeedClearCD = 273;
public const int eGuild_MystCardIsCD = 274;
public const int eGuild_MystFightIsCD = 275;
public const int eGuild_MystNoOpponent = 276;
public const int eGuild_MystHasOpponent = 277;
public const int eGuild_MystDefCardArrayIsEmpty = 278;
public const int eGuild_MystNeverSetDefCardArray = 279;
public const int eGuild_MystNoFitYourOpponent = 280;
/// <summary>
/// eExpedition_ codes fill 281 to 291. eExpedition_JoinNumLimit (286) is also reachable as
/// GuildExpeditionLogNumLimit.
/// </summary>
public const int eExpedition_StarError = 281;
public const int eExpedition_CardError = 282;
public const int eExpedition_TimeError = 283;
public const int eExpedition_NotExist = 284;
public const int eExpedition_NotFound = 285;
public const int eExpedition_JoinNumLimit = 286;
public const int eExpedition_SlotError = 287;
public const int eExpedition_RewardHaveDouble = 288;
public const int eExpedition_NotJoinGuild = 289;
public const int eExpedition_HaveGotReward = 290;
public const int eExpedition_NotJoin = 291;
/// <summary>
/// The mine block spans 292 to 306, but 295 is spelled eAllMineHole_InProtected. A match on the
/// exact eMineHole_ prefix skips it.
/// </summary>
public const int eMineHole_exploreTimeExceed = 292;
public const int eMineHole_attackCoinLess = 293;
public const int eMineHole_InProtected = 294;
public const int eAllMineHole_InProtected = 295;
public const int eMineHole_Limit_Number = 296;
public const int eMineHole_beAccepted_ByAnother_or_notexist = 297;
public const int eMineHole_inviter_not_online = 298;
public const int eMineHole_life_end = 299;
public const int eMineHole_cannot_operate_other_mine = 300;
public const int eMineHole_cannot_attack_last_explore_expire = 301;
public const int eMineHole_attackCoin_mine_not_enough = 302;
public const int eMineHole_has_invite = 303;
public const int eMineHole_Inviter_mine_expire = 304;
public const int eMineHole_Inviter_mine_not_valid = 305;
public const int eMineHole_resources_not_get_before = 306;
public const int ePve_activity_end = 307;
/// <summary>
/// eShop_ codes fill 308 to 319. eShop_NotEnoughGold (308) is a different number from
/// eGS_LessMoney_Gold (37), which all the gold aliases below point to.
/// </summary>
public const int eShop_NotEnoughGold = 308;
public const int eShop_PostionNotThisId = 309;
public const int eShop_VipLevelSoLow = 310;
public const int eShop_CanNotRefreshMoreTimes = 311;
public const int eShop_PostionError = 312;
public const int eShop_CanNotBuyMoreTimes = 313;
public const int eShop_SaveBuyItemFailed = 314;
public const int eShop_GiftConfigError = 315;
public const int eShop_EventShopNotOpen = 316;
public const int eShop_EventShopRefresh = 317;
public const int eShop_GuildLevelSoLow = 318;
public const int eShop_GuildSelfMoney = 319;
/// <summary>
/// eFight5_ codes take twenty values, 320 to 339.
/// </summary>
public const int eFight5_ConfigError = 320;
public const int eFight5_NotOpen = 321;
public const int eFight5_CurrentRoundNotOver = 322;
public const int eFight5_GoldNotEnought = 323;
public const int eFight5_HopeNotEnought = 324;
public const int eFight5_ChangeGoldError = 325;
public const int eFight5_ChangeEnergyError = 326;
public const int eFight5_NotStartNewRound = 327;
public const int eFight5_NumberOfAttackNotEmpty = 328;
public const int eFight5_NumberOfAttackEnought = 329;
public const int eFight5_NumberOfAttackNotEnought = 330;
public const int eFight5_NumberOfAttackAndHopeNotEnought = 331;
public const int eFight5_ThisRoundCanNotOpenMoreCard = 332;
public const int eFight5_ThisRoundCanNotClear = 333;
public const int eFight5_ThisRoundCanNotSuperFight = 334;
public const int eFight5_NoSelectFightCard = 335;
public const int eFight5_Clearing= 336;
public const int eFight5_ThisRoundNoOpponent = 337;
public const int eFight5_SearchOpponentFailed = 338;
public const int eFight5_ShopMoneyNotEnough = 339;
/// <summary>
/// eSellSoul_ takes 340 to 342, and ePveActivity_ follows at 343 and 344.
/// </summary>
public const int eSellSoul_HaveSoldSoul = 340;
public const int eSellSoul_LevelError = 341;
public const int eSellSoul_NotEnoughLevel = 342;
public const int ePveActivity_PointUseTimeEnd= 343;
public const int ePveActivity_ActivityTimeEnd = 344;
public const int eCannotSharing_EliteBoss_Not_In_Guild = 345;
public const int eCannotattack_EliteBoss_Not_In_Guild = 346;
/// <summary>
/// eGuildBoss__ (with a double underscore) fills 347 to 353. eBoss_ resumes at 354 to 357 after its
/// earlier pair at 156 and 157.
/// </summary>
public const int eGuildBoss__BossNotFound = 347;
public const int eGuildBoss__NotGuildBoss = 348;
public const int eGuildBoss__NotIntGuild = 349;
public const int eGuildBoss__NotGuildLeader = 350;
public const int eGuildBoss__GuildMoneyNotEnough = 351;
public const int eGuildBoss__GuildBossAlreadyExist = 352;
public const int eGuildBoss__LessGuildLiveless= 353;
public const int eBoss_LessAttackNumber = 354;
public const int eBoss_GuildBox_less_LivePoint = 355;
public const int eBoss_GuildBox_has_accept = 356;
public const int eBoss_GulidBox_not_in_guild = 357;
/// <summary>
/// eGuildFurnance_ codes take sixteen values, 358 to 373.
/// </summary>
public const int eGuildFurnance_splitNotExist = 358;
public const int eGuildFurnance_ItemProtoTypeNull = 359;
public const int eGuildFurnance_compose_bagID_not_exist = 360;
public const int eGuildFurnance_compose_material_not_exist_or_not_enough = 361;
public const int eGuildFurnance_equipID_not_exist = 362;
public const int eGuildFurnance_level_full = 363;
public const int eGuildFurnance_level_ore_not_enough = 364;
public const int eGuildFurnance_level_oil_not_enough = 365;
public const int eGuildFurnance_level_slad_not_enough = 366;
public const int eGuildFurnance_time_not_sub_again = 367;
public const int eGuildFurnance_expedtion_energy_not_full = 368;
public const int eGuildFurnance_split_item_not_exist = 369;
public const int eGuildFurnance_equip_not_exist = 370;
public const int eGuildFurnance_equip_not_get_yet = 371;
public const int eGuildFurnance_equip_not_compose_level_not_enough = 372;
public const int eGuildFurnance_equip_not_Decompose_level_not_enough= 373;
/// <summary>
/// The two month-card codes are 374 and 375.
/// </summary>
public const int eMonthCardTimeout = 374;
public const int eMonthCard_low_Level = 375;
/// <summary>
/// eOnlineWar_ fills 376 to 379, and eOnlineWarCompetition_ follows at 380 to 382.
/// </summary>
public const int eOnlineWar_WaitingOpponent = 376;
public const int eOnlineWar_Playing = 377;
public const int eOnlineWar_WarCardArrayEmpty = 378;
public const int eOnlineWar_BridgeServerEmpty = 379;
public const int eOnlineWarCompetition_RegNotOpen = 380;
public const int eOnlineWarCompetition_RegOver = 381;
public const int eOnlineWarCompetition_ActivityEnd = 382;
/// <summary>
/// eSevenDays_ codes take seven values, 383 to 389.
/// </summary>
public const int eSevenDays_DayIDError = 383;
public const int eSevenDays_StartTimeError = 384;
public const int eSevenDays_NotLoginAtThatDay = 385;
public const int eSevenDays_HaveGotReward = 386;
public const int eSevenDays_RewardDataNotExist = 387;
public const int eSevenDays_HaveBuyHalf = 388;
public const int eSevenDays_EventNotFinished = 389;
/// <summary>
/// eActivity_ codes fill 390 to 392.
/// </summary>
public const int eActivity_RewardDataNotFound = 390;
public const int eActivity_NotFinishend = 391;
public const int eActivity_HaveGotReward = 392;
/// <summary>
/// eFM_has_get, 393, is the highest code and the last entry in enumstrings, which therefore has 394
/// entries. A new code would be 394, with its name added as the final array element.
/// </summary>
public const int eFM_has_get = 393;

// Other names callers use for these codes, one line each, mapped to the code they mean.
public const int ServerErrorTypeSuccess = eSuccess;
/// <summary>
/// These four and ServerErrorTypeSuccess above all compile to 0. A switch cannot use two of them as
/// case labels, because the compiler rejects duplicate case values. GetString on any of them
/// returns "eSuccess", never the alias name.
/// </summary>
public const int Succeeded = eSuccess;
public const int EST_SUCCESS = eSuccess;
public const int ESET_Success = eSuccess;
public const int eEST_OK = eSuccess;
/// <summary>
/// eEST_SendRequestFail resolves to 1, whose text is "eUnknownError". That is a different string
/// from the "Unknown Error" that GetString returns for out-of-range codes.
/// </summary>
public const int eEST_SendRequestFail = eUnknownError;
/// <summary>
/// ESET_AccountNotExist resolves to 10, so GetString reports "eNeedNickname" for it. Only the
/// canonical name at that index is ever returned.
/// </summary>
public const int ESET_AccountNotExist = eNeedNickname;
public const int ESET_InvalidName = eNicknameInvalid;
public const int ESET_UserExist = eCreateAccount_NicknameExist;
/// <summary>
/// ESET_NotEnoughCoin, EST_ERR_COIN_NOT_ENOUGH and ServerErrorType_CoinNotEnough are three
/// spellings of 36.
/// </summary>
public const int ESET_NotEnoughCoin = eGS_LessMoney_Coin;
public const int EST_ERR_COIN_NOT_ENOUGH = eGS_LessMoney_Coin;
public const int ServerErrorType_CoinNotEnough = eGS_LessMoney_Coin;
/// <summary>
/// These four gold aliases all equal 37, eGS_LessMoney_Gold.
/// </summary>
public const int ESET_NotEnoughGold = eGS_LessMoney_Gold;
public const int EST_ERR_GOLD_NOT_ENOUGH = eGS_LessMoney_Gold;
public const int ServerErrorType_GoldNotEnough = eGS_LessMoney_Gold;
public const int GoldNotEnough = eGS_LessMoney_Gold;
/// <summary>
/// ESET_UnfinishedMission and ServerErrorType_SweepMapsCountNotEnough both equal 40,
/// eGS_LessEnergy. Once a value has been received, nothing in it tells which alias a caller had in
/// mind.
/// </summary>
public const int ESET_UnfinishedMission = eGS_LessEnergy;
public const int ServerErrorType_SweepMapsCountNotEnough = eGS_LessEnergy;
/// <summary>
/// ServerErrorType_SweepMapsLevelNotEnough is 48, eGS_LevelNotMatch.
/// </summary>
public const int ServerErrorType_SweepMapsLevelNotEnough = eGS_LevelNotMatch;
/// <summary>
/// ESET_Odd and ServerErrorType_SweepMapsRepeatMapCount both equal 192,
/// eGS_HaveReachPveMapMaxCount.
/// </summary>
public const int ESET_Odd = eGS_HaveReachPveMapMaxCount;
public const int ServerErrorType_SweepMapsRepeatMapCount = eGS_HaveReachPveMapMaxCount;
/// <summary>
/// ServerErrorType_NotEnoughItem resolves to 84, eItemError_NoExist.
/// </summary>
public const int ServerErrorType_NotEnoughItem = eItemError_NoExist;
public const int ServerErrorType_BuyCoinsMax = eCannotBuyMore;
/// <summary>
/// EST_ERR_PVP_ATTACK_REPORT_TOO_MUCH is 50, eGS_LessPvPLeftNum.
/// </summary>
public const int EST_ERR_PVP_ATTACK_REPORT_TOO_MUCH = eGS_LessPvPLeftNum;
/// <summary>
/// This alias resolves to 354, eBoss_LessAttackNumber, not to 50 as the PvP alias above does. Alias
/// names do not predict their targets, so check the right-hand side.
/// </summary>
public const int CHA_EServerErrorType_NotEnoughPvPChallengeTimes = eBoss_LessAttackNumber;
/// <summary>
/// GuildExpeditionLogNumLimit equals 286, eExpedition_JoinNumLimit.
/// </summary>
public const int GuildExpeditionLogNumLimit = eExpedition_JoinNumLimit;
/// <summary>
/// VIP_LevelNotReached equals 205, eVIPlevel_notEnough.
/// </summary>
public const int VIP_LevelNotReached = eVIPlevel_notEnough;
// Codes the client shows by itself, as values; shared instances, so they must not be Set.
public static readonly EServerErrorType E_Success = new EServerErrorType(eSuccess);
/// <summary>
/// E_InvalidName wraps 11. The class does not override Equals or ==, so comparing an instance from
/// Read with one of these statics compares references and is false even when the codes match.
/// Compare Get() results instead.
/// </summary>
public static readonly EServerErrorType E_InvalidName = new EServerErrorType(eNicknameInvalid);
/// <summary>
/// FULL_CARD_BAG wraps 91, eItemError_CardBagFull.
/// </summary>
public static readonly EServerErrorType FULL_CARD_BAG = new EServerErrorType(eItemError_CardBagFull);
/// <summary>
/// EES_CardCanNotEquip wraps 95, eItemError_CantBeEquiped.
/// </summary>
public static readonly EServerErrorType EES_CardCanNotEquip = new EServerErrorType(eItemError_CantBeEquiped);

	/// <summary>
	/// _value is the only per-instance state. Neither constructor nor Set checks its range, so a
	/// code outside 0 to 393 is kept as given and only shows up when GetString falls back to
	/// "Unknown Error".
	/// </summary>
	private int _value;
	/// <summary>
	/// 0 is eSuccess, so a default instance reports success.
	/// </summary>
	public 	EServerErrorType()	{ _value = 0;	}
	/// <summary>
	/// Stores v unchanged. For example, new EServerErrorType(ESET_NotEnoughGold) holds 37, and
	/// GetString then returns "eGS_LessMoney_Gold".
	/// </summary>
	public 	EServerErrorType( int v ) { _value = v; }
	/// <summary>
	/// The element at index n is the text GetString returns for code n, so the entries must stay in
	/// exactly the order of the constants above. readonly fixes only the array reference; any
	/// element can still be assigned, and the change is seen by every instance.
	/// </summary>
	public static readonly string[] enumstrings = {
		"eSuccess","eUnknownError","eWrongAccountOrPwd","eUserAlreadyOnline","eAccountFreezed",
		"eLoginProgress","eInvalidTicket","eSystemError","eWebLoginTimeOut","eUserBeAttacked",
		"eNeedNickname","eNicknameInvalid","eGS_NoError","eGS_InvalidPlayer","eGS_NoCharacter",
		"eGS_AlreadyInSameGame","eGS_NoSuchGameServer","eGS_GameServerFull","eGS_NotInGameServer","eGS_AlreadyInSameChannel",
		"eGS_AlreadyInChannel","eGS_NoSuchChannel","eGS_ChannelFull","eGS_AlreadyInSameRoom","eGS_NoSuchRoom",
		"eGS_RoomFull","eGS_NoJoinableRoom","eGS_RoomStarted","eGS_RoomNameError","eGS_SeatPlayerExist",
		"eGS_SeatIdxInvalid","eGS_NotRMoneyoomMaster","eGS_UserStateError","eGS_UserNotInChannel","eGS_UserNotInRoom",
		"eGS_UserNotInline","eGS_LessMoney_Coin","eGS_LessMoney_Gold","eGS_LessMoney_FriendPoint","eGS_LessMoney_Crystal",
		"eGS_LessEnergy","eGS_LessPveActivity","eGS_Virago","eGS_MapError","eGS_NoEnergy",
		"eGS_FriendCardError","eGS_UserGameTypeError","eGS_CardRegionError","eGS_LevelNotMatch","eGS_CardNotmatch",
		"eGS_LessPvPLeftNum","eCreateAccount_ParamError","eCreateAccount_NicknameExist","eRename_NicknameExist","eGS_NOOpponent",
		"eGS_SearchPvPTimeLimit","eGS_Report_NoExist","eGS_ChatTypeError","eGS_ChatInTime","eGS_ChatNoItem",
		"eGS_ChatShutup","eGS_ChatNotFriend","eGS_SkillSing","eGS_SkillBeginSing","eGS_SkillColding",
		"eGS_SkillExist","eGS_SkillIDInvalid","eGS_StatusIDInvalid","eGS_EffectIDInvalid","eFriendError_NoExist",
		"eFriendError_AddSelf","eFriendError_Offline","eFriendError_NotFriend","eFriendError_AlreadyFriend","eFriendError_FullFriend",
		"eFriendError_TargetFriendFull","eFriendError_DeleteFull","eFriendError_FullFriendApply","eFriendError_HaveApply","eFriendError_HaveBeApply",
		"eFriendError_HaveGiveEnergy","eFriendError_HaveGetEnergy","eFriendError_NotBeApply","eItemError_rareItemSellOut","eItemError_NoExist",
		"eItemError_BuyCantFindItem","eItemError_BuyCountBeyondLimit","eItemError_NotEnoughMoneny","eItemError_CantSellItem","eItemError_CantCarryMoreofThis",
		"eItemError_BagFull","eItemError_CardBagFull","eItemError_CantSplitItem","eItemError_SplitMoreThanCount","eItemError_CantBeSwapped",
		"eItemError_CantBeEquiped","eItemError_FirstSlotNotEmpty","eItemError_EquipmentSlotAvailable","eItemError_CampLimit","eItemError_InBattle",
		"eItemError_AlreadyAdded","eItemError_AlreadyEquiped","eItemError_CantBeUnEquiped","eItemError_SellOut","eItemError_NoEquipCard",
		"eItemError_Card_Maxlevel","eItemError_Card_Levelup_param","eItemError_Card_NotEnoughMoneny","eItemError_CardSlot_NoExist","eItemError_CardSlot_SkillNotMatching",
		"eItemError_NoSmallGameTicket","eItemError_Card_AttributeMax","eItemError_SkillNotExist","eItemError_SkillPointInvalid","eItemError_SkillPointExceed",
		"eItemError_SpeedUpTypeError","eItemError_LessSoul","eItemError_Cardset_NoExist","eItemError_Cardset_AlreadyGet","eItemError_Cardset_NotFull",
		"eItemError_EvolveCard_NotMaxLevel","eItemError_EvolveCard_EatCardError","eItemError_EvolveCard_HighestLevel","eItemError_PVPCOOLDOWNTIME","eItemError_NoPVPCOOLDOWN",
		"eItemError_LevelupEquip_LessMaterial","eItemError_MaterialNotExist","eItemError_LevelupEquip_Fail","eItemError_WrongMaterial","eItemError_MaxEnergy",
		"eItemError_UnEquipCardArray_valid_slot","eExtendError_Max","eExceedFreeDrawCount","eNotInTime_hope_send","eMailError_MailSendFull",
		"eMailError_MailRecvFull","eMailError_MailPlayerNotExist","eMailError_MailLessMoney","eMailError_MailInBlackList","eMailError_MailParamError",
		"eMailError_MailStateError","eMailError_MailItemSlotError","eMailError_MailTooLong","eMailError_MailCannotToSelf","eMailError_MailNotExist",
		"eDayRewardError_AlreadyGet","eDayRewardError_NotComplete","eVipError_AlreadyGetFreeVip","eLeaderboardError_Param","eRevengePvPError_NobattleReport",
		"eRevengePvPError_AlreadyRevenge","eRevengePvPError_InProtect","eReplayBattleError_NoExist","eBattleError_MatchError","eBattleError_VerificationTimeout",
		"eEvent_MapLocked","eBoss_NotExist","eBoss_TypeError","eEviveError_Max","eDayOnlineRewardError_NoExist",
		"eDayOnlineRewardError_AlreadyGet","eDayOnlineRewardError_NotFinish","eMission_NotFound","eMission_AlreadyAccepted","eMission_NotAccept",
		"eMission_HaveCommit","eMission_NotFinish","eFriendcodeError_NotExist","ePlaynomics_AlreadyUsed","ePlaynomics_NotExist",
		"ePlaynomics_ShopItemNotExist","ePlaynomics_MainTypeError","ePlaynomics_SubTypeError","eGS_CurrencyTypeError","eNoLevelUpreward",
		"eBattleError_Cheat","eGS_LessBossEnergy","eEquip_CardNotExist","eEquip_EquipNotExist","eEquip_EquipTypeNotMatch",
		"eEquip_EquipLevelNotMatch","eEquip_EquipIDError","eEquip_CardTypeNotMatch","eEquip_HaveNoEquipMatch","eEquip_splitNotExist",
		"eEquip_splitItemNotEnough","eCardSplit_bagNotRight","eCardSplit_splitNotExist","eCardSplit_splitNotExist_In_Merge","eCardSplit_splitItemNotEnough",
		"eCardSplit_CardExist","eGS_CannotResetPveMapCount","eGS_HaveReachPveMapMaxCount","eLostShop_IDError","eLostShop_NotEnoughHonor",
		"eLostShop_ItemBeSoldOut","eLostShop_SaveFailed","eLostShop_MaxUnlockNum","eLostShop_MaxRefreshNum","eVIPShop_IDError",
		"eVIPShop_ItemBeSoldOut","eVIPShop_SaveFailed","eVIPShop_MaxUnlockNum","eVIPShop_MaxRefreshNum","eVIPShop_AlreadyBeUnlock",
		"eVIPlevel_notEnough","eLostIsland_CannotReset","eExchange_CardError","ePvpShop_IDError","ePvpShop_ItemBeSoldOut",
		"ePvpShop_SaveFailed","ePvpShop_MaxUnlockNum","ePvpShop_MaxRefreshNum","ePvpShop_AlreadyBeUnlock","ePvpShop_LessPvpMoney",
		"eExchange_LessEnergyStone","eCardbag_TimeNotEnough","eStarReward_AlreadyGot","eStarReward_NotFound","eStarReward_LessStar",
		"eItemError_SkillReachMaxLevel","eIsland_RewardHaveGot","eBeKickOff","eCannotBuyMore","eChargeReward_HaveGottenRewards",
		"eChargeReward_NotChargeGold","eItemError_EquipBagFull","eItemError_MaterialBagFull","eItemError_Equip_Maxlevel","eGuild_JoinGuildFirst",
		"eGuild_NotThisGuild","eGuild_NotEnoughtGold","eGuild_NotEnoughtMoney","eGuild_NameSoLong","eGuild_NameEmpty",
		"eGuild_NameExists","eGuild_NotEnoughtLevelLimit","eGuild_ThisGuildHasEnought","eGuild_NotThisMan","eGuild_NoAuthorization",
		"eGuild_HaveGuild","eGuild_NotBelongThisGuild","eGuild_24HoursNotJoin","eGuild_1HourNotJoin","eGuild_LevelNotEnought",
		"eGuild_RequestNotExists","eGuild_NotThisItem","eGuild_HasEquip","eGuild_NotEnoughtLiveness","eGuild_NotThisPve",
		"eGuild_PveHasComplete","eGuild_PveCount5","eGuild_PveNotCompleteBefore","eGuild_AuctionNoThisItem","eGuild_AuctionItemTimeOut",
		"eGuild_AuctionHasPrice","eGuild_AuctionNotEnoughtDedicate","eGuild_AuctionPriceSoLow","eGuild_LevelHasMax","eGuild_PveNotCompleteCanNotReset",
		"eGuild_PveNeverComplete","eGuild_ConfigError","eGuild_JobDemonTooMore","eGuild_JobGuarderTooMore","eGuild_HasJoinRequest",
		"eGuild_NeedCompletePve","eGuild_CantBuyMorePveCount","eGuild_DontNeedToBuyPveCount","eGuild_SomeoneInTheBattle","eGuild_MystActivityNotOpen",
		"eGuild_MystMustGuildMember","eGuild_MystThisSlotNoItem","eGuild_MystDataDisorder","eGuild_MystNotNeedClearCD","eGuild_MystCardIsCD",
		"eGuild_MystFightIsCD","eGuild_MystNoOpponent","eGuild_MystHasOpponent","eGuild_MystDefCardArrayIsEmpty","eGuild_MystNeverSetDefCardArray",
		"eGuild_MystNoFitYourOpponent","eExpedition_StarError","eExpedition_CardError","eExpedition_TimeError","eExpedition_NotExist",
		"eExpedition_NotFound","eExpedition_JoinNumLimit","eExpedition_SlotError","eExpedition_RewardHaveDouble","eExpedition_NotJoinGuild",
		"eExpedition_HaveGotReward","eExpedition_NotJoin","eMineHole_exploreTimeExceed","eMineHole_attackCoinLess","eMineHole_InProtected",
		"eAllMineHole_InProtected","eMineHole_Limit_Number","eMineHole_beAccepted_ByAnother_or_notexist","eMineHole_inviter_not_online","eMineHole_life_end",
		"eMineHole_cannot_operate_other_mine","eMineHole_cannot_attack_last_explore_expire","eMineHole_attackCoin_mine_not_enough","eMineHole_has_invite","eMineHole_Inviter_mine_expire",
		"eMineHole_Inviter_mine_not_valid","eMineHole_resources_not_get_before","ePve_activity_end","eShop_NotEnoughGold","eShop_PostionNotThisId",
		"eShop_VipLevelSoLow","eShop_CanNotRefreshMoreTimes","eShop_PostionError","eShop_CanNotBuyMoreTimes","eShop_SaveBuyItemFailed",
		"eShop_GiftConfigError","eShop_EventShopNotOpen","eShop_EventShopRefresh","eShop_GuildLevelSoLow","eShop_GuildSelfMoney",
		"eFight5_ConfigError","eFight5_NotOpen","eFight5_CurrentRoundNotOver","eFight5_GoldNotEnought","eFight5_HopeNotEnought",
		"eFight5_ChangeGoldError","eFight5_ChangeEnergyError","eFight5_NotStartNewRound","eFight5_NumberOfAttackNotEmpty","eFight5_NumberOfAttackEnought",
		"eFight5_NumberOfAttackNotEnought","eFight5_NumberOfAttackAndHopeNotEnought","eFight5_ThisRoundCanNotOpenMoreCard", "eFight5_ThisRoundCanNotClear", "eFight5_ThisRoundCanNotSuperFight",
		"eFight5_NoSelectFightCard","eFight5_Clearing","eFight5_ThisRoundNoOpponent","eFight5_SearchOpponentFailed","eFight5_ShopMoneyNotEnough",
		"eSellSoul_HaveSoldSoul","eSellSoul_LevelError","eSellSoul_NotEnoughLevel","ePveActivity_PointUseTimeEnd", "ePveActivity_ActivityTimeEnd",
		"eCannotSharing_EliteBoss_Not_In_Guild","eCannotattack_EliteBoss_Not_In_Guild","eGuildBoss__BossNotFound","eGuildBoss__NotGuildBoss","eGuildBoss__NotIntGuild",
		"eGuildBoss__NotGuildLeader","eGuildBoss__GuildMoneyNotEnough","eGuildBoss__GuildBossAlreadyExist","eGuildBoss__LessGuildLiveless","eBoss_LessAttackNumber",
		"eBoss_GuildBox_less_LivePoint","eBoss_GuildBox_has_accept","eBoss_GulidBox_not_in_guild","eGuildFurnance_splitNotExist","eGuildFurnance_ItemProtoTypeNull",
		"eGuildFurnance_compose_bagID_not_exist","eGuildFurnance_compose_material_not_exist_or_not_enough","eGuildFurnance_equipID_not_exist","eGuildFurnance_level_full","eGuildFurnance_level_ore_not_enough",
		"eGuildFurnance_level_oil_not_enough","eGuildFurnance_level_slad_not_enough","eGuildFurnance_time_not_sub_again","eGuildFurnance_expedtion_energy_not_full","eGuildFurnance_split_item_not_exist",
		"eGuildFurnance_equip_not_exist","eGuildFurnance_equip_not_get_yet","eGuildFurnance_equip_not_compose_level_not_enough","eGuildFurnance_equip_not_Decompose_level_not_enough","eMonthCardTimeout",
		"eMonthCard_low_Level","eOnlineWar_WaitingOpponent","eOnlineWar_Playing","eOnlineWar_WarCardArrayEmpty","eOnlineWar_BridgeServerEmpty",
		"eOnlineWarCompetition_RegNotOpen","eOnlineWarCompetition_RegOver","eOnlineWarCompetition_ActivityEnd","eSevenDays_DayIDError","eSevenDays_StartTimeError",
		"eSevenDays_NotLoginAtThatDay","eSevenDays_HaveGotReward","eSevenDays_RewardDataNotExist","eSevenDays_HaveBuyHalf","eSevenDays_EventNotFinished",
		"eActivity_RewardDataNotFound","eActivity_NotFinishend","eActivity_HaveGotReward","eFM_has_get"};

	/// <summary>
	/// Writes only the bare int through Packet.WriteInt, so the reader must call Read at the same
	/// position to stay aligned. Passing a null v throws, since the field is read directly.
	/// </summary>
	public static void Write(Packet ins, EServerErrorType v)		{ ins.WriteInt(v._value); }
	/// <summary>
	/// Allocates a new instance on every call and fills it from Packet.ReadInt. Reading therefore
	/// never changes a caller's existing object or one of the shared statics.
	/// </summary>
	public static void Read(Packet os, out EServerErrorType v)	{ v = new EServerErrorType(); v._value = os.ReadInt(); }
	/// <summary>
	/// Returns the raw code, which is how values should be compared: against the constants above or
	/// against another instance's Get().
	/// </summary>
	public int  Get()   { return _value;    }
	/// <summary>
	/// Overwrites the code in place. Every holder of the same reference sees the new value.
	/// </summary>
	public void Set(int v)  { _value = v;   }
    /// <summary>
    /// Turns the code into the name of its constant by using it as an array index, with no
    /// localisation. Alias names are never produced. For example, EST_ERR_COIN_NOT_ENOUGH stores 36
    /// and yields "eGS_LessMoney_Coin".
    /// </summary>
    public string GetString() 
	{
	    // Both bounds are needed because _value may be any int. With 394 entries, 393 returns
	    // "eFM_has_get", while 394 or -1 would be outside the array.
	    if(_value >= 0 && _value < enumstrings.Length) {
		   return enumstrings[_value];
        }

       // Returned for any code without a table entry. This text has a space and no e prefix, so it
       // cannot be mistaken for the "eUnknownError" name of code 1.
       return "Unknown Error";
    }

    /// <summary>
    /// Gives display text by passing the whole instance to EServerErrorTypeLoc rather than looking
    /// anything up here.
    /// </summary>
    public string GetLocalizedString()
    {
        // Returns EServerErrorTypeLoc.GetLocalizedString's result as is, so whatever it does with
        // unlisted codes applies here too.
        return EServerErrorTypeLoc.GetLocalizedString(this);
    }
}
