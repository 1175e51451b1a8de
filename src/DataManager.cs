/*
 * Loads tab-separated game tables through ResourceManager into keyed dictionaries, which one
 * lazily created instance holds and exposes as properties. Construction runs Init. Init calls the
 * Parse methods in a fixed order and is also registered with PatchManager, so it runs again after
 * a patch; each parser clears or replaces its dictionary first, so a rerun swaps contents instead
 * of piling rows on top. Six parsers return values that Init merges into GameDataHash with
 * CRC32.mergeCRC32. ParseLevelData reads the battle, wave and monster dictionaries, so those must
 * be filled first. UpdateData and UpdateLevelData later overwrite entries from SAllBattleData and
 * IDSMapInfoDataMap values.
 */
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Object = System.Object;
using System.IO;

public class DataManager
{
    /// <summary>
    /// Private, so Instance is the only way to get an object. Init runs once here and again on
    /// every patch callback, so each parser has to work on dictionaries that already hold rows from
    /// an earlier run.
    /// </summary>
    private DataManager()
    {
        Init();
        // Registers the same Init as the patch-done callback. When it fires, the parsers clear or
        // replace their dictionaries, so whatever UpdateData or UpdateLevelData wrote is replaced
        // by table contents again.
        PatchManager.AddPatchDoneDelegate(Init);
    }

    #region __MEMBER__
    static private DataManager m_Instance = null;
    /// <summary>
    /// The first read constructs the object, and with it runs every parser synchronously. Later
    /// reads return the same object. If the constructor throws, the assignment never happens, so
    /// m_Instance stays null and the next read tries the whole load again.
    /// </summary>
    static public DataManager Instance
    {
        get
        {
            if(m_Instance == null)
            {
                m_Instance = new DataManager();
            }
            return m_Instance;
        }
        private set
        {
            m_Instance = value;
        }
    }

    /// <summary>
    /// Replaced by a new RandomNameData on each Init run. It is built from every line of
    /// names.Sheet1, header lines included, because ParseRandomName skips nothing.
    /// </summary>
    private RandomNameData m_RandomNameData;
    public RandomNameData rRandomNameData
    {
        get { return m_RandomNameData; }
    }

	/// <summary>
	/// Keyed by CardData.Id. UpdateData changes existing entries through Set and needs every key it
	/// receives to be present already.
	/// </summary>
	private Dictionary<int, CardData>      m_CardData = new Dictionary<int, CardData>();
	public Dictionary<int, CardData>      CardData
	{
		get	{	return m_CardData;		}
	}

    /// <summary>
    /// Groups card IDs by Id / 1000 in file order. For example, cards 12001 and 12005 both land in
    /// list 12. ParseCardData rebuilds it together with m_CardData.
    /// </summary>
    public Dictionary<int, List<int>> m_CardBigIDData = new Dictionary<int, List<int>>();
    public Dictionary<int, List<int>> CardBigIDData
    {
        get { return m_CardBigIDData; }
    }

    /// <summary>
    /// Keyed by wave Id. Each wave row also names the battle (MatchId) it belongs to.
    /// </summary>
    private Dictionary<int, BattleWaveData> m_BattleWaveData = new Dictionary<int, BattleWaveData>();
    public Dictionary<int, BattleWaveData> BattleWaveData
    {
        get { return m_BattleWaveData; }
    }

    /// <summary>
    /// A battle entry exists only because some wave row or battleDataMap entry named its ID. Its
    /// Waves list holds wave IDs in the order they were read.
    /// </summary>
    private Dictionary<int, BattleData> m_BattleData = new Dictionary<int, BattleData>();
    public Dictionary<int, BattleData> BattleData
    {
        get { return m_BattleData; }
    }

    private Dictionary<int, SkillData> m_SkillData = new Dictionary<int, SkillData>();
    public Dictionary<int, SkillData> SkillData
    {
        get { return m_SkillData; }
    }

    private Dictionary<int, EquipmentData> m_EquipmentData = new Dictionary<int, EquipmentData>();
    public Dictionary<int, EquipmentData> EquipmentData
    {
        get { return m_EquipmentData; }
    }

    private Dictionary<int, MonsterData> m_MonsterData = new Dictionary<int, MonsterData>();
    public Dictionary<int, MonsterData> MonsterData
    {
        get { return m_MonsterData; }
    }

    private Dictionary<int, CardSetEffectData> m_CardSetEffectData = new Dictionary<int, CardSetEffectData>();
    public Dictionary<int, CardSetEffectData> CardSetEffectData
    {
        get { return m_CardSetEffectData; }
    }

    /// <summary>
    /// Always holds keys 0 to 4 after ParseLoadingTip. Each value is a list of raw tip lines; see
    /// that method for how lines are bucketed.
    /// </summary>
    private Dictionary<int, List<string>> m_LoadingTips = new Dictionary<int, List<string>>();
    public Dictionary<int, List<string>> LoadingTips
    {
        get { return m_LoadingTips; }
    }

    /// <summary>
    /// Filled from card.Appear by ParseCardSubData, keyed by CardSubData.Id. The setter swaps the
    /// whole dictionary, and a later Init then clears whichever dictionary the field holds at that
    /// point.
    /// </summary>
    private Dictionary<int, CardSubData> m_CardSubData = new Dictionary<int, CardSubData>();
    public Dictionary<int, CardSubData> CardSubData
    {
        get { return m_CardSubData; }
        set { m_CardSubData = value; }
    }

    private Dictionary<int, List<int>> m_EquipmentBigIDData = new Dictionary<int, List<int>>();
    public Dictionary<int, List<int>> EquipmentBigIDData
    {
        get { return m_EquipmentBigIDData; }
        set { m_EquipmentBigIDData = value; }
    }

    private Dictionary<int, EquipmentSubData> m_EquipmentSubData = new Dictionary<int, EquipmentSubData>();
    public Dictionary<int, EquipmentSubData> EquipmentSubData
    {
        get { return m_EquipmentSubData; }
        set { m_EquipmentSubData = value; }
    }

    /// <summary>
    /// Built from Props.General, then augmented in place from DevilFruit.basic rows, so both tables
    /// must agree on item IDs.
    /// </summary>
    private Dictionary<int, UseItemData> m_ItemData = new Dictionary<int, UseItemData>();
    public Dictionary<int, UseItemData> ItemData
    {  
        get { return m_ItemData; }
        set { m_ItemData = value ; }
    }

    /// <summary>
    /// Rows come from maplist.basic. ParseLevelData then derives MonsterList and BossID for each
    /// level, and UpdateLevelData can add or update entries afterwards.
    /// </summary>
    private Dictionary<int, LevelData> m_LevelData = new Dictionary<int, LevelData>();
    public Dictionary<int, LevelData> LevelData
    {
        get { return m_LevelData; }
        set { m_LevelData = value; }
    }

    private Dictionary<string, string> m_LanguageLoc = new Dictionary<string, string>();

    public Dictionary<string, string> LanguageLoc
    {
        get { return m_LanguageLoc; }
    }
    
    private Dictionary<int, EvoloveStoneData> m_EvoloveStoneData = new Dictionary<int, EvoloveStoneData>();
    public Dictionary<int, EvoloveStoneData> EvoloveStoneData
    {
        get { return m_EvoloveStoneData; }
        set { m_EvoloveStoneData = value; }
    }

    private Dictionary<int, ModelData> m_ModelData = new Dictionary<int, ModelData>();
    public Dictionary<int, ModelData> ModelData
    {
        get { return m_ModelData; }
    }


    private Dictionary<int, ModelClientData> m_ModelClientData = new Dictionary<int, ModelClientData>();
    public Dictionary<int, ModelClientData> ModelClientData
    {
        get { return m_ModelClientData; }
    }

    private Dictionary<int, PlayerLevelData> m_PlayerLevelData = new Dictionary<int, PlayerLevelData>();
    public Dictionary<int, PlayerLevelData> PlayerLevelData
    {
        get { return m_PlayerLevelData; }
    }

    private Dictionary<int, OnLineRewardData> m_OnLineRewardData = new Dictionary<int, OnLineRewardData>();
    public Dictionary<int, OnLineRewardData> OnLineRewardData
    {
        get { return m_OnLineRewardData; }
        set { m_OnLineRewardData = value; }
    }

    
    private Dictionary<int, DayRewardAccumulateData> m_DayRewardAccumulateData = new Dictionary<int, DayRewardAccumulateData>();
    public Dictionary<int, DayRewardAccumulateData> DayRewardLJData
    {
        get { return m_DayRewardAccumulateData; }
        set { m_DayRewardAccumulateData = value; }
    }
    
    private Dictionary<int, LevelupRewardData> m_LevelupRewardData = new Dictionary<int, LevelupRewardData>();
    public Dictionary<int, LevelupRewardData> LevelupRewardData
    {
        get { return m_LevelupRewardData; }
        set { m_LevelupRewardData = value; }
    }
    
    private Dictionary<int, DayRewardContinuousData> m_DayRewardContinuousData = new Dictionary<int, DayRewardContinuousData>();
    public Dictionary<int, DayRewardContinuousData> DayRewardLXData
    {
        get { return m_DayRewardContinuousData; }
        set { m_DayRewardContinuousData = value; }
    }

    private Dictionary<int,DayMissionData> m_DayMissionData = new Dictionary<int,DayMissionData>();
    public Dictionary<int,DayMissionData> DayMissionData
    {
        get { return m_DayMissionData; }
        set { m_DayMissionData = value; }
    }

    private Dictionary<int, UnlockData> m_UnlockData = new Dictionary<int, UnlockData>();
    public Dictionary<int, UnlockData> UnlockData {
        get { return m_UnlockData; }
    } 

    private Dictionary<int, MergeData> m_CardMergeData = new Dictionary<int, MergeData>();
    public Dictionary<int, MergeData> CardMergeData
    {
        get { return m_CardMergeData; }
    }

    private Dictionary<int, MergeData> m_EquipmentMergeData = new Dictionary<int, MergeData>();
    public Dictionary<int, MergeData> EquipmentMergeData
    {
        get { return m_EquipmentMergeData; }
    }

    private Dictionary<int, AchievementData> m_AchievementData = new Dictionary<int, AchievementData>();
    public Dictionary<int, AchievementData> AchivementData
    {
        get { return m_AchievementData; }
    }

    private Dictionary<int, StoryData> m_StoryData = new Dictionary<int, StoryData>();
    public Dictionary<int, StoryData> StoryData
    {
        get { return m_StoryData; }
    }

    /// <summary>
    /// ParseLocalization assigns a new dictionary instead of clearing this one. Code that kept a
    /// reference to the old dictionary keeps seeing the old text after a reload.
    /// </summary>
    private Dictionary<string, string> m_Localization = new Dictionary<string, string>();
    public Dictionary<string, string> Localization
    {
        get { return m_Localization; }
    }

    /// <summary>
    /// Maps column 0 of cardlevel.basic to column 1, both parsed as int. A repeated column-0 value
    /// throws from Dictionary.Add.
    /// </summary>
    private Dictionary<int, int> m_ExpData = new Dictionary<int, int>();
    public Dictionary<int, int> ExpData
    {
        get { return m_ExpData; }
        set { m_ExpData = value; }
    }

    private Dictionary<int, MapswitchData> m_MapswitchData = new Dictionary<int, MapswitchData>();
    public Dictionary<int, MapswitchData> MapswitchData
    {
        get { return m_MapswitchData; }
    }

    private Dictionary<int, SearchMaterialData> m_SearchMaterialData = new Dictionary<int, SearchMaterialData>();
    public Dictionary<int, SearchMaterialData> SearchMaterialData
    {
        get { return m_SearchMaterialData; }
        set { m_SearchMaterialData = value; }
    }

    /// <summary>
    /// The PVP, raid boss and lost island shop tables are read twice: once here as ShopData, and
    /// again into the ShopHome dictionaries below as ShopHomeData.
    /// </summary>
    private Dictionary<int, ShopData> m_ShopPVPData = new Dictionary<int, ShopData>();
    public Dictionary<int, ShopData> ShopPVPData
    {
        get { return m_ShopPVPData; }
        set { m_ShopPVPData = value; }
    }

    private Dictionary<int, ShopData> m_ShopBossData = new Dictionary<int, ShopData>();
    public Dictionary<int, ShopData> ShopBossData
    {
        get { return m_ShopBossData; }
        set { m_ShopBossData = value; }
    }

    private Dictionary<int, ShopData> m_ShopLostIslandData = new Dictionary<int, ShopData>();
    public Dictionary<int, ShopData> ShopLostIslandData
    {
        get { return m_ShopLostIslandData; }
        set { m_ShopLostIslandData = value; }
    }

    private Dictionary<int, ShopData> m_ShopGuildData = new Dictionary<int, ShopData>();
    
    private Dictionary<int, VIPLevelData> m_VIPLevelData = new Dictionary<int, VIPLevelData>();
    public Dictionary<int, VIPLevelData> VIPLevelData
    {
        get { return m_VIPLevelData; }
        set { m_VIPLevelData = value; }
    }

    private Dictionary<int, VIPnewVIPData> m_VIPnewVIPData = new Dictionary<int, VIPnewVIPData>();
    public Dictionary<int, VIPnewVIPData> VIPnewVIPData
    {
        get { return m_VIPnewVIPData; }
        set { m_VIPnewVIPData = value; }
    }

    private Dictionary<int, MailData> m_MailData = new Dictionary<int, MailData>();
    public Dictionary<int, MailData> MailData
    {
        get { return m_MailData; }
    }


    private Dictionary<int, ConversionNumChangeData> m_ConversionNumChangeData = new Dictionary<int, ConversionNumChangeData>();
    public Dictionary<int, ConversionNumChangeData> ConversionNumChangeData
    {
        get { return m_ConversionNumChangeData; }
    }

    private Dictionary<int, TouchstoneData> m_TouchstoneData = new Dictionary<int, TouchstoneData>();
    public Dictionary<int, TouchstoneData> TouchstoneData
    {
        get { return m_TouchstoneData; }
    }

    private Dictionary<int, BuffData> m_BuffData = new Dictionary<int, BuffData>();
    public Dictionary<int, BuffData> BuffData
    {
        get { return m_BuffData; }
    }

	private Dictionary<int, ChargeItemData> m_ChargeItemData = new Dictionary<int, ChargeItemData>();
	public Dictionary<int, ChargeItemData> ChargeItemData
	{
		get { return m_ChargeItemData; }
		set { m_ChargeItemData = value; }
	}

	private Dictionary<int, ExpeditionData> m_ExpeditionData = new Dictionary<int, ExpeditionData>();
	public Dictionary<int, ExpeditionData> ExpeditionData
	{
		get { return m_ExpeditionData; }
		set { m_ExpeditionData = value; }
	}

	/// <summary>
	/// Used as a set. Every key equals its value, a distinct star count read from column 1 of
	/// Expedition.Stardaliyreward. m_ExpeditionWeekStar below is built the same way from the weekly
	/// table.
	/// </summary>
	private Dictionary<int, int> m_ExpeditionDayStar = new Dictionary<int, int>();
	public Dictionary<int, int> ExpeditionDayStar
	{
		get { return m_ExpeditionDayStar; }
		set { m_ExpeditionDayStar = value; }
	}

	private Dictionary<int, int> m_ExpeditionWeekStar = new Dictionary<int, int>();
	public Dictionary<int, int> ExpeditionWeekStar
	{
		get { return m_ExpeditionWeekStar; }
		set { m_ExpeditionWeekStar = value; }
	}

    /// <summary>
    /// Filled from shop.VIP by ParseShopVIP. Rows need at least four columns, unlike the ShopData
    /// dictionaries above, which take every row.
    /// </summary>
    private Dictionary<int, ShopHomeData> m_ShopHomeVip = new Dictionary<int, ShopHomeData>();
    public Dictionary<int, ShopHomeData> ShopHomeVIP
    {
        get { return m_ShopHomeVip; }
        set { m_ShopHomeVip = value; }
    }

    private Dictionary<int, ShopHomeData> m_ShopHomeBoss = new Dictionary<int, ShopHomeData>();
    public Dictionary<int, ShopHomeData> ShopHomeBoss
    {
        get { return m_ShopHomeBoss; }
        set { m_ShopHomeBoss = value; }
    }

    private Dictionary<int, ShopHomeData> m_ShopHomeLostisland = new Dictionary<int, ShopHomeData>();
    public Dictionary<int, ShopHomeData> ShopHomeLostisland
    {
        get { return m_ShopHomeLostisland; }
        set { m_ShopHomeLostisland = value; }
    }
     private Dictionary<int, ShopHomeData> m_ShopHomePVP = new Dictionary<int, ShopHomeData>();
    public Dictionary<int, ShopHomeData> ShopHomePVP
    {
        get { return m_ShopHomePVP; }
        set { m_ShopHomePVP = value; }
    }


    private Dictionary<int, ShopHomeData> m_ShopHomeGuild = new Dictionary<int, ShopHomeData>();
    public Dictionary<int, ShopHomeData> ShopHomeGuild
    {
        get { return m_ShopHomeGuild; }
        set { m_ShopHomeGuild = value; }
    }

    private Dictionary<int, ShopEventData> m_ShopEventData = new Dictionary<int, ShopEventData>();
    public Dictionary<int, ShopEventData> ShopEventData
    {
        get { return m_ShopEventData; }
        set { m_ShopEventData = value; }
    }
    private Dictionary<int, ClanData> m_ClanData = new Dictionary<int, ClanData>();
    public Dictionary<int, ClanData> ClanData
    {
        get { return m_ClanData; }
    }

    private Dictionary<int, GuildDonateData> m_GuildDonateData = new Dictionary<int, GuildDonateData>();
    public Dictionary<int, GuildDonateData> GuildDonateData
    {
        get { return m_GuildDonateData; }
    }


    private Dictionary<int, SevendaysData> m_SevendaysData = new Dictionary<int, SevendaysData>();
    public Dictionary<int, SevendaysData> SevendaysData
    {
        get { return m_SevendaysData; }
    }

    private Dictionary<int, SevendaymissionData> m_SevendaymissionData = new Dictionary<int, SevendaymissionData>();
    public Dictionary<int, SevendaymissionData> SevendaymissionData
    {
        get { return m_SevendaymissionData; }
    }

    private Dictionary<int, Fing5FightRoundData> m_Fing5FightRoundData = new Dictionary<int, Fing5FightRoundData>();
    public Dictionary<int, Fing5FightRoundData> Fing5FightRoundData
    {
        get { return m_Fing5FightRoundData; }
        set { m_Fing5FightRoundData = value; }                
    }

    private Dictionary<int, Fing5OpenCardData> m_Fing5OpenCardData = new Dictionary<int, Fing5OpenCardData>();
    public Dictionary<int, Fing5OpenCardData> Fing5OpenCardData
    {
        get { return m_Fing5OpenCardData; }
        set { m_Fing5OpenCardData = value; }
    }

    private Dictionary<int, Fing5SelectScoreData> m_Fing5SelectScoreData = new Dictionary<int, Fing5SelectScoreData>();
    public Dictionary<int, Fing5SelectScoreData> Fing5SelectScoreData
    {
        get { return m_Fing5SelectScoreData; }
        set { m_Fing5SelectScoreData = value; }
    }

    private Dictionary<int, GiftData> m_GiftData = new Dictionary<int, GiftData>();
    public Dictionary<int, GiftData> GiftData
    {
        get { return m_GiftData; }
        set { m_GiftData = value; }
    }



    private Dictionary<int, GuildDailyEventData> m_GuildDailyEventData = new Dictionary<int, GuildDailyEventData>();
    public Dictionary<int, GuildDailyEventData> GuildDailyEventData
    {
        get { return m_GuildDailyEventData; }
        set { m_GuildDailyEventData = value; }
    }

    private Dictionary<int, GuildBossResetData> m_GuildBossResetData = new Dictionary<int, GuildBossResetData>();
    public Dictionary<int, GuildBossResetData> GuildBossResetData
    {
        get { return m_GuildBossResetData; }
        set { m_GuildBossResetData = value; }
    }


    private Dictionary<int, RaidGuildBossRewardData> m_RaidGuildBossRewardData = new Dictionary<int, RaidGuildBossRewardData>();
    public Dictionary<int, RaidGuildBossRewardData> RaidGuildBossRewardData
    {
        get { return m_RaidGuildBossRewardData; }
        set { m_RaidGuildBossRewardData = value; }
    }

    private Dictionary<int, FurnaceLevelData> m_FurnaceLevelData = new Dictionary<int, FurnaceLevelData>();
    public Dictionary<int, FurnaceLevelData> FurnaceLevelData
    {
        get { return m_FurnaceLevelData; }
        set { m_FurnaceLevelData = value; }
    }

    private Dictionary<int, FurnaceDecomposeData> m_FurnaceDecomposeData = new Dictionary<int, FurnaceDecomposeData>();
    public Dictionary<int, FurnaceDecomposeData> FurnaceDecomposeData
    {
        get { return m_FurnaceDecomposeData; }
        set { m_FurnaceDecomposeData = value; }
    }

    private Dictionary<int, FurnaceSyntheticData> m_FurnaceSyntheticData = new Dictionary<int, FurnaceSyntheticData>();
    public Dictionary<int, FurnaceSyntheticData> FurnaceSyntheticData
    {
        get { return m_FurnaceSyntheticData; }
        set { m_FurnaceSyntheticData = value; }
    }

    private Dictionary<int, ExpeditionGuildRewardData> m_ExpeditionGuildRewardData = new Dictionary<int, ExpeditionGuildRewardData>();
    public Dictionary<int, ExpeditionGuildRewardData> ExpeditionGuildRewardData
    {
        get { return m_ExpeditionGuildRewardData; }
        set { m_ExpeditionGuildRewardData = value; }
    }

    private Dictionary<int, ShopCardDescriptionData> m_ShopCardDescriptionData = new Dictionary<int, ShopCardDescriptionData>();
    public Dictionary<int, ShopCardDescriptionData> ShopCardDescriptionData
    {
        get { return m_ShopCardDescriptionData; }
        set { m_ShopCardDescriptionData = value; }
    }

    private Dictionary<string, string> m_ServerNameInfoData = new Dictionary<string, string>();
    public Dictionary<string, string> ServerNameInfoData
    {
        get { return m_ServerNameInfoData; }
        set { m_ServerNameInfoData = value; }
    }

    private Dictionary<int, EquipmentLevelupCostData> m_EquipmentLevelupCostData = new Dictionary<int, EquipmentLevelupCostData>();
    public Dictionary<int, EquipmentLevelupCostData>EquipmentLevelupCostData
    {
        get { return m_EquipmentLevelupCostData; }
    }

    private Dictionary<int, RaidBossData> m_RaidBossData = new Dictionary<int, RaidBossData>();
    public Dictionary<int, RaidBossData> RaidBossData
    {
        get { return m_RaidBossData; }
    }

    /// <summary>
    /// Maps an ID to a float ratio read with the invariant culture. A repeated ID keeps its last
    /// row.
    /// </summary>
    private Dictionary<int, float> m_DevilFruitRateData = new Dictionary<int, float>();
    public Dictionary<int, float> DevilFruitRateData
    {
        get { return m_DevilFruitRateData; }
    }
    
    private Dictionary<int, DevilFruitMaxData> m_DevilFruitMaxData = new Dictionary<int, DevilFruitMaxData>();
    public Dictionary<int, DevilFruitMaxData> DevilFruitMaxData
    {
        get { return m_DevilFruitMaxData; }
    }

    /// <summary>
    /// Running merge of the card, battle, monster, skill, equipment and card-set values.
    /// m_AllDataHash below is assigned the same number in Init.
    /// </summary>
    private int m_GameDataHash;
    public int GameDataHash
    {
        get { return m_GameDataHash; }
    }

    private int m_AllDataHash;
    public int AllDataHash
    {
        get { return m_AllDataHash; }
    }
    #endregion

    #region __METHOD__
    /// <summary>
    /// Runs every parser, then builds the data hash. Order matters in one place: ParseLevelData
    /// reads m_BattleData, m_BattleWaveData and m_MonsterData, so ParseBattleData and
    /// ParseMonsterData must run before it. An exception from any parser, such as a duplicate key
    /// in Dictionary.Add or a bad cell in int.Parse, leaves Init and skips every parser after it.
    /// </summary>
    void Init()
    {
        // Each of these six values is what LoadText wrote through its ref argument. Only these six
        // feed GameDataHash.
        int cardHash = ParseCardData();
        int battleHash = ParseBattleData();
        int monsterHash = ParseMonsterData();
        int skillHash = ParseSkillData();
        int equipmentHash = ParseEquipmentData();
        int cardSetHash = ParseCardSetEffectData();

        // The return values of the parsers from here on are discarded, so changes in these tables
        // never affect GameDataHash.
        ParseGuildDailyEventData();
        ParseDayMissionData();
        ParseItemData();
        // Keep this call after ParseBattleData and ParseMonsterData. It derives each level's
        // monster list and boss from their dictionaries.
        ParseLevelData();
        ParseEvoloveStoneData();
        ParseModelData();
        ParseOnLineRewardData();
        ParseDayRewardAccumulateData();
        ParseLevelupRewardData();
        ParseDayRewardContinuousData();
        ParseUnlockData();
        ParseEquipmentMergeData();
        ParseCardMergeData();
        ParseAchievementData();
        ParseStoryData();
        ParseLocalization();
        ParseExpData();
        ParsePlayerLevelData();
        ParseSearchMaterialData();
        ParseShopPVPData();
        ParseShopBossData();
        ParseShopLostIslandData();
        ParseShopGuildData();

        ParseVIPLevelData();
        ParseVIPnewVIPData();
        ParseMailData();
        ParseConversionNumChangeData();
        ParseTouchstoneData();
        ParseBuffData();
        ParseChargeData();
        ParseExpeditionData();
        ParseExpeditionStartData();
        ParseLoadingTip();
        ParseShopVIP();
        ParseGiftData();
        ParseShopHomeBoss();
        ParseShopHomeLostisland();
        ParseShopHomePVP();
        ParseShopEvent();
        ParseShopHomeGuild();

        ParseFing5FightRound();
        ParseFing5OpenCard();
        ParseFing5SelectScore();

        ParseClanData();
        ParseGuildDonateData();
        ParseGuildBossResetData();
        ParseRaidGuildBossRewardData();
        ParseFurnaceLevelData();
        ParseFurnaceDecomposeData();
        ParseFurnaceSyntheticData();
        ParseExpeditionGuildReward();
        ParseShopCardDescriptionData();
        ParseServerNameInfoData();

        ParseCardSubData();
        ParseEquipmentSubData();
        PraseModelClientData();
        ParseSevendaysData();
        ParseSevendaymissionData();
        ParseEquipmentLevelupCostData();
        ParseRandomName();
        ParseRaidBossData();
        ParseDevilFruitData();
        // Folds left to right. The running value starts as the card value, and the battle,
        // monster, skill, equipment and card-set values are merged into it one at a time.
        m_GameDataHash = cardHash;
        m_GameDataHash = CRC32.mergeCRC32(m_GameDataHash, battleHash);
        m_GameDataHash = CRC32.mergeCRC32(m_GameDataHash, monsterHash);
        m_GameDataHash = CRC32.mergeCRC32(m_GameDataHash, skillHash);
        m_GameDataHash = CRC32.mergeCRC32(m_GameDataHash, equipmentHash);
        m_GameDataHash = CRC32.mergeCRC32(m_GameDataHash, cardSetHash);

        m_AllDataHash = m_GameDataHash;

        // Each value is printed with ToString("X") as uppercase hex; for example, 255 prints as FF
        // and -1 as FFFFFFFF.
        LogManager.Log_Debug(
                             " CardDataHash: " + cardHash.ToString("X") +
                             " BattleDataHash: " + battleHash.ToString("X") +
                             " MonsterDataHash: " + monsterHash.ToString("X") +
                             " SkillDataHash: " + skillHash.ToString("X") +
                             " EquipmentHash: " + equipmentHash.ToString("X") + 
                             " CardSetHash: "+ cardSetHash.ToString("X"));
        Debug.Log("AllGameDataHash: " + m_GameDataHash.ToString("X") + " AllDataHash: " + m_AllDataHash.ToString("X"));

        // GameEnum.LoadConfig runs only after every table is loaded. GC.Collect then asks for a
        // full collection while the many split line arrays from parsing are unreachable. CheckData
        // runs last.
        GameEnum.LoadConfig();
        GC.Collect();
        CheckData();
    }

    /// <summary>
    /// Forwards to ResourceManager.LoadText. The caller receives the file's lines, and hashCode
    /// receives whatever that call writes. Every parser that uses this wrapper skips header lines
    /// itself and splits each remaining line on tab.
    /// </summary>
    string[] LoadText(string name, ref int hashCode)
    {
        return ResourceManager.LoadText(name, ref hashCode);
    }

	/// <summary>
	/// Overwrites loaded tables with the maps in allBattleData. Card, equipment, skill and card-set
	/// entries are changed through Set on the existing objects, so each incoming key must already
	/// exist or the dictionary indexer throws KeyNotFoundException. Monsters are instead stored as
	/// new objects, so new monster IDs are accepted.
	/// </summary>
	public void UpdateData(SAllBattleData allBattleData)
	{
        Debug.LogError("UpdateData CardData");
		foreach(var item in allBattleData.cardDataMap)
		{
			m_CardData[item.Key].Set(item.Value);
		}

		// clearedBattles makes the Waves clear below happen once per battle, on its first entry in
		// battleDataMap. Every entry then appends its wave ID.
		var clearedBattles = new HashSet<int>();
		// Example: battleDataMap entries 5001 and 5002 both carry CombatID 50, and battle 50 held
		// waves [4001, 4002]. The first entry clears that list and the second does not, so it ends
		// as [5001, 5002]. Waves 4001 and 4002 stay in m_BattleWaveData, and battles absent from
		// the map keep their old lists.
		foreach(var item in allBattleData.battleDataMap)
		{
			if(!m_BattleData.ContainsKey(item.Value.CombatID))
				m_BattleData[item.Value.CombatID] = new BattleData(item.Value.CombatID);
			if(clearedBattles.Add(item.Value.CombatID))
			{
				this.BattleData[item.Value.CombatID].Waves.Clear();
			}
			// The indexer adds a new wave or replaces an existing one, so a wave ID reused from
			// the table is overwritten.
			m_BattleWaveData[item.Key] = new BattleWaveData(item.Value);
            this.BattleData[item.Value.CombatID].Waves.Add(item.Key);
		}

		foreach(var item in allBattleData.equipDataMap)
		{
			m_EquipmentData[item.Key].Set(item.Value);
		}
		foreach(var item in allBattleData.monsterDataMap)
		{
			// A new MonsterData replaces the entry, so code holding the previous object keeps the
			// old values.
			m_MonsterData[item.Key] = new MonsterData(item.Value);
		}

		foreach(var item in allBattleData.skillDataMap)
		{
			m_SkillData[item.Key].Set(item.Value);
		}

		foreach(var item in allBattleData.StumbleDataMap)
		{
			m_CardSetEffectData[item.Key].Set(item.Value);
		}
	}

	/// <summary>
	/// Builds m_CardData and the Id / 1000 groups in one pass. Rows with fewer than 28 columns are
	/// skipped with a warning. A repeated card Id throws from Dictionary.Add and stops Init.
	/// </summary>
	int ParseCardData()
	{
		int itemCount = 0;
		string[] itemList = LoadText("card.General", ref itemCount);
        m_CardData.Clear();
        m_CardBigIDData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            // Split keeps empty fields, so empty cells and trailing tabs count toward the column
            // total. For example, "a\tb\t" splits into three fields.
            if (itemInfo.Length < 28)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            CardData data = new CardData(itemInfo);
            m_CardData.Add(data.Id, data);

            // Integer division drops the last three digits. For example, card 12034 goes into list
            // 12, and card 999 into list 0.
            var bigID = data.Id / 1000;
            if (m_CardBigIDData.ContainsKey(bigID))
            {
                List<int> l = m_CardBigIDData[bigID];
                l.Add(data.Id);
            }
            else
            {
				List<int> listid = new List<int> ();
                listid.Add(data.Id);
                m_CardBigIDData.Add(bigID, listid);
            }
        }
		return itemCount;
	}

    /// <summary>
    /// Each row is one wave. The wave is stored by its Id and appended to the Waves list of its
    /// MatchId battle, with the battle created on first sight. Battles therefore list waves in file
    /// order. Rows with fewer than 7 columns are skipped, and a repeated wave Id throws.
    /// </summary>
    int ParseBattleData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("battles.Basic", ref itemCount);
        m_BattleWaveData.Clear();

        m_BattleData.Clear();
        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 7)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            BattleWaveData data = new BattleWaveData(itemInfo);
            m_BattleWaveData.Add(data.Id, data);
            if (!m_BattleData.ContainsKey(data.MatchId))
            {
                m_BattleData[data.MatchId] = new BattleData(data.MatchId);
            }
            m_BattleData[data.MatchId].Waves.Add(data.Id);
        }
        return itemCount;
    }

    /// <summary>
    /// Rows need at least 13 columns. A repeated monster Id is logged at error level and skipped,
    /// so the first row with that Id wins.
    /// </summary>
    int ParseMonsterData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("monster.Basic", ref itemCount);
        m_MonsterData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 13)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            MonsterData data = new MonsterData(itemInfo);
            if (!m_MonsterData.ContainsKey(data.Id))
            {
                m_MonsterData.Add(data.Id, data);
            }
            else
            {               
                Debug.LogError("data.Id" + data.Id);
            }
            
        }
        return itemCount;
    }

    /// <summary>
    /// Rows need at least 21 columns. A repeated skill Id is logged as a warning and the first row
    /// is kept.
    /// </summary>
    int ParseSkillData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("skill.Basic", ref itemCount);
        m_SkillData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 21)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            SkillData data = new SkillData(itemInfo);
            if (!m_SkillData.ContainsKey(data.Id))
            {
                m_SkillData.Add(data.Id, data);
            }
            else
            {
                LogManager.Log_Warn("SkillData Error, Skill ID:" + data.Id);
            }
        }
        return itemCount;
    }

    /// <summary>
    /// Same shape as ParseCardData, but rows need at least 37 columns, and the Id / 1000 groups go
    /// to m_EquipmentBigIDData. A repeated equipment Id throws.
    /// </summary>
    int ParseEquipmentData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Equipment.basic", ref itemCount);
        m_EquipmentData.Clear();
        m_EquipmentBigIDData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 37)
            {
                LogManager.Log_Warn("The source data(Equipment) seems to have an inconsistent number of columns: " + itemInfo.Length);                
                continue;
            }

            EquipmentData data = new EquipmentData(itemInfo);
            m_EquipmentData.Add(data.Id, data);
            var bigID = data.Id / 1000;
            if (m_EquipmentBigIDData.ContainsKey(bigID))
            {
                List<int> l = m_EquipmentBigIDData[bigID];
                l.Add(data.Id);
            }
            else
            {
                List<int> listid = new List<int>();
                listid.Add(data.Id);
                m_EquipmentBigIDData.Add(bigID, listid);
            }
        }
        return itemCount;
    }
    /// <summary>
    /// Reads card-set effects from Stumbles.Sheet1. Rows need at least 10 columns, and a repeated
    /// Id throws.
    /// </summary>
    int ParseCardSetEffectData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Stumbles.Sheet1", ref itemCount);
        m_CardSetEffectData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 10)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            CardSetEffectData data = new CardSetEffectData(itemInfo);
            m_CardSetEffectData.Add(data.Id, data);
        }
        return itemCount;
    }
    
    /// <summary>
    /// Loads levels from maplist.basic, then derives per-level data from the battle tables in a
    /// second pass. This needs the battle, wave and monster dictionaries to be filled already.
    /// </summary>
    int ParseLevelData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("maplist.basic", ref itemCount);
        m_LevelData.Clear();

        // Starts at index 5, so this table skips five leading lines where most others skip three.
        for (int i = 5; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 12)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            LevelData data = new LevelData(itemInfo);
            m_LevelData.Add(data.Id, data);
        }

        // For each level with a nonzero BaseMapID, the level Id is used as the battle key. The
        // loop walks that battle's waves in order, collects each monster card's highest level into
        // MonsterList, and picks a boss card. Levels whose BaseMapID is 0 keep what the
        // constructor gave them.
        foreach (var item in m_LevelData)
        {
            LevelData l = item.Value;
            if (l.BaseMapID == 0)
                continue;

            if (m_BattleData.ContainsKey(l.Id))
            {
                List<int> waveids = m_BattleData[l.Id].Waves;
                int bossCardid = 0;
                foreach (int waveid in waveids)
                {
                    if (!m_BattleWaveData.ContainsKey(waveid))
                    {
                        LogManager.Log_Warn("m_BattleWaveData error:" + waveid);
                        continue;
                    }

                    BattleWaveData waveData = m_BattleWaveData[waveid];
                    // BossId counts from 1, while wave Monsters is keyed from 0, so BossId 3 reads
                    // Monsters[2]. A wave with BossId 0 leaves bossCardid alone, which means the
                    // last wave in list order that names a boss decides BossID. If no wave names
                    // one, BossID is 0.
                    if (waveData.BossId != 0)
                    {
                        if(waveData.Monsters.ContainsKey(waveData.BossId - 1))
                        {
                            bossCardid = waveData.Monsters[waveData.BossId - 1];
                        }
                        else
                        {
                            LogManager.Log_Warn("waveData.Monsters,Dont have Monsters ID:" + (waveData.BossId - 1));
                        }
                        
                    }
                    // Keeps the highest level per card. For example, monster 7 (card 1001, level
                    // 5) in one wave and monster 9 (card 1001, level 8) in another leave
                    // MonsterList[1001] = 8, whichever comes first.
                    foreach (var monster in waveData.Monsters)
                    {
                        if (m_MonsterData.ContainsKey(monster.Value))
                        {
                            if (l.MonsterList.ContainsKey(m_MonsterData[monster.Value].CardID))
                            {
                                int level = l.MonsterList[m_MonsterData[monster.Value].CardID];
                                if (m_MonsterData[monster.Value].Level > level)
                                {
                                    l.MonsterList[m_MonsterData[monster.Value].CardID] = m_MonsterData[monster.Value].Level;
                                }

                            }
                            else
                            {
                                l.MonsterList.Add(m_MonsterData[monster.Value].CardID, m_MonsterData[monster.Value].Level);
                            }

                        }
                        else
                        {
                            LogManager.Log_Warn("m_MonsterData not have monster.Value:" + monster.Value);
                        }
                    }
                }
                // Set only when the battle exists. Otherwise the level keeps the BossID its
                // constructor gave it, and only a warning is logged.
                l.BossID = bossCardid;
            }
            else
            {
                LogManager.Log_Warn("m_BattleData no have ID:" + l.Id);
            }
        }
        return itemCount;
    }
    /// <summary>
    /// Keyed by CardID rather than a row ID, so each card can have one row. Rows need at least 11
    /// columns, and a second row for the same card throws.
    /// </summary>
    int ParseEvoloveStoneData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Evolvestone.Sheet1", ref itemCount);
        m_EvoloveStoneData.Clear();
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 11)
            {
                LogManager.Log_Warn("ParseEvoloveStoneData The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            EvoloveStoneData data = new EvoloveStoneData(itemInfo);
            m_EvoloveStoneData.Add(data.CardID, data);
        }
        return itemCount;
    }
 
    /// <summary>
    /// Loads Props.General into m_ItemData (at least 20 columns), then reads DevilFruit.basic (at
    /// least 8 columns) and adds attributes to the matching items. Props.General must be read
    /// first, because the second pass only modifies entries that already exist.
    /// </summary>
    int ParseItemData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Props.General", ref itemCount);
        m_ItemData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 20)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            UseItemData data = new UseItemData(itemInfo);
            m_ItemData.Add(data.Id, data);
        }

        int itemCountFruit = 0;
        itemList = LoadText("DevilFruit.basic", ref itemCountFruit);
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 8)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            // Column 0 must name an item from Props.General. Any other ID throws
            // KeyNotFoundException, and a non-numeric cell throws FormatException.
            UseItemData data = m_ItemData[int.Parse(itemInfo[0])];
            data.SetAttribute(itemInfo, 2, 3);
        }
        // Merges the values of both tables, but Init discards this result.
        return CRC32.mergeCRC32(itemCount, itemCountFruit);
    }

    /// <summary>
    /// Rows from the model table need at least 15 columns and are keyed by Id. ModelClientData
    /// below comes from a separate model_Client table with at least 9 columns.
    /// </summary>
    int ParseModelData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("model", ref itemCount);
        m_ModelData.Clear();

        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 15)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ModelData data = new ModelData(itemInfo);
            m_ModelData.Add(data.Id, data);
        }
        return itemCount;
    }
    int PraseModelClientData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("model_Client", ref itemCount);
        m_ModelClientData.Clear();

        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 9)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ModelClientData data = new ModelClientData(itemInfo);
            m_ModelClientData.Add(data.Id, data);
        }
        return itemCount;
    }
    /// <summary>
    /// Keyed by SevendaymissionData.ID. Rows need at least 9 columns, and a repeated ID throws.
    /// </summary>
    int ParseSevendaymissionData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Sevendays.Specialmission", ref itemCount);
        m_SevendaymissionData.Clear();

        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 9)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            SevendaymissionData data = new SevendaymissionData(itemInfo);
            m_SevendaymissionData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Every row from index 3 on goes to the constructor without a column check, keyed by its ID.
    /// </summary>
    int ParseEquipmentLevelupCostData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Equipmentevolve.levelup", ref itemCount);
        m_EquipmentLevelupCostData.Clear();

        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');

            EquipmentLevelupCostData data = new EquipmentLevelupCostData(itemInfo);
            m_EquipmentLevelupCostData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// The whole line array, header lines included, is handed to RandomNameData. The hash written
    /// into itemCount is dropped.
    /// </summary>
    void ParseRandomName()
    {
        int itemCount = 0;
        string[] itemLast = LoadText("names.Sheet1",ref itemCount);

        m_RandomNameData = new RandomNameData(itemLast);
        
    }

    /// <summary>
    /// Keyed by CardId, with no column check, so a repeated card throws from Dictionary.Add.
    /// </summary>
    int ParseRaidBossData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Raid.RaidBoss", ref itemCount);
        m_RaidBossData.Clear();

        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            RaidBossData data = new RaidBossData(itemInfo);
            m_RaidBossData.Add(data.CardId, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Rows need at least 6 columns and are keyed by ID.
    /// </summary>
    int ParseSevendaysData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Sevendays.Sheet1", ref itemCount);
        m_SevendaysData.Clear();

        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 6)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            SevendaysData data = new SevendaysData(itemInfo);
            m_SevendaysData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// No column check here. Each row goes straight to OnLineRewardData and is keyed by Id.
    /// </summary>
    int ParseOnLineRewardData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("OnlineReward.reward", ref itemCount);
        m_OnLineRewardData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            OnLineRewardData data = new OnLineRewardData(itemInfo);
            m_OnLineRewardData.Add(data.Id, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Keyed by Day, so the table can hold one row per day; a repeated day throws.
    /// </summary>
    int ParseDayRewardAccumulateData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("DayReward.Accumulate", ref itemCount);
        m_DayRewardAccumulateData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            DayRewardAccumulateData data = new DayRewardAccumulateData(itemInfo);
            m_DayRewardAccumulateData.Add(data.Day, data);
        }
        return itemCount;
    }
    /// <summary>
    /// Keyed by Level, with one reward row per level.
    /// </summary>
    int ParseLevelupRewardData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("levelupReward.reward", ref itemCount);
        m_LevelupRewardData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            LevelupRewardData data = new LevelupRewardData(itemInfo);
            m_LevelupRewardData.Add(data.Level, data);
        }
        return itemCount;
    }
    /// <summary>
    /// Keyed by Day like the accumulate table, but read from DayReward.Serial into a separate
    /// dictionary.
    /// </summary>
    int ParseDayRewardContinuousData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("DayReward.Serial", ref itemCount);
        m_DayRewardContinuousData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            DayRewardContinuousData data = new DayRewardContinuousData(itemInfo);
            m_DayRewardContinuousData.Add(data.Day, data);
        }
        return itemCount;
    }

    /// <summary>
    /// No column check. A repeated ID is logged at error level and the first row is kept instead of
    /// throwing.
    /// </summary>
    int ParseDayMissionData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("missions.Sheet1", ref itemCount);
        m_DayMissionData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            DayMissionData data = new DayMissionData(itemInfo);
            if (!m_DayMissionData.ContainsKey(data.ID))
            {
                m_DayMissionData.Add(data.ID, data);
            }
            else
            {
                Debug.LogError("Parse missions.Sheet1.txt is error. ID is Repeat" + data.ID);
            }
        }
        return itemCount;
    }

    /// <summary>
    /// Rows sharing an ID merge into one entry. The first row builds UnlockData, and each later row
    /// with that ID appends its column 1 to the entry's Content. Rows need at least 3 columns.
    /// </summary>
    int ParseUnlockData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("unlock.Basic", ref itemCount);
        m_UnlockData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 3)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            int id = int.Parse(itemInfo[0]);
            if (m_UnlockData.ContainsKey(id))
            { 
                m_UnlockData[id].Content.Add(itemInfo[1]);
            }
            else
            {
                UnlockData data = new UnlockData(itemInfo);
                m_UnlockData.Add(data.Id, data);
            }
        }
        return itemCount;
    }

    /// <summary>
    /// Card and equipment merge rules share the MergeData type but live in separate dictionaries
    /// keyed by MergeID. Each needs at least 3 columns.
    /// </summary>
    int ParseCardMergeData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Merge.Cardmerge",ref itemCount);
        m_CardMergeData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 3)
            {
                LogManager.Log_Warn("The source Merge Data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            MergeData data = new MergeData(itemInfo);
            m_CardMergeData.Add(data.MergeID, data);
        }
        return itemCount;
    }
    
    int ParseEquipmentMergeData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Merge.Equitmentmerge", ref itemCount);
        m_EquipmentMergeData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 3)
            {
                LogManager.Log_Warn("The source Merge Data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            MergeData data = new MergeData(itemInfo);
            m_EquipmentMergeData.Add(data.MergeID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// The check is "&lt;= 12", so rows need at least 13 columns.
    /// </summary>
    int ParseAchievementData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("achievement.basic", ref itemCount);
        m_AchievementData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length <= 12)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            AchievementData data = new AchievementData(itemInfo);
            m_AchievementData.Add(data.Id,data);
        }
        return itemCount;
    }

    /// <summary>
    /// Reads the localization dictionary from the patch folder when PatchManager reports a patched
    /// Localization.txt, and otherwise from the built-in Resources asset named Localization. Both
    /// paths parse through ByteReader.ReadDictionary.
    /// </summary>
    void ParseLocalization()
    {
        if (PatchManager.IsPatched("Localization.txt"))
        {
            System.IO.StreamReader reader = null;
            try
            {
                // StreamReader(path) decodes as UTF-8 by default. The text is then encoded back to
                // UTF-8 bytes, because ByteReader here takes a byte array.
                reader = new System.IO.StreamReader(PatchManager.patchPath + "Localization.txt");
                string strValue = reader.ReadToEnd();
                var array = System.Text.Encoding.UTF8.GetBytes(strValue);
                ByteReader br = new ByteReader(array);
                m_Localization = br.ReadDictionary();
            }catch(System.Exception e) {
                LogManager.Log_Error(e.StackTrace);
            }finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
        else
        {
            // The Resources.Load path has no try block, so a failure there goes out through Init.
            var csv = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
            ByteReader br = new ByteReader(csv);
            m_Localization = br.ReadDictionary();
        }
        
    }

    /// <summary>
    /// Builds story entries keyed from two columns and merges rows that share a key. This is the
    /// one parser that calls ResourceManager.LoadText directly, without a hash.
    /// </summary>
    void ParseStoryData()
    {
        string[] storyList = ResourceManager.LoadText("story.Text");
        m_StoryData.Clear();
        // Starts at index 2, skipping only two leading lines.
        for(int i = 2; i < storyList.Length; i++)
        {
            string[] storyInfo = storyList[i].Split('\t');            
            if (storyInfo.Length < 3)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + storyInfo.Length);
                continue;
            }

            // Example: story 37 with column 2 equal to 1 gives key 371. Keys stay distinct only
            // while column 2 is 0 through 9; story 3 with 12 and story 4 with 2 both give 42.
            int key = int.Parse(storyInfo[0]) * 10 + int.Parse(storyInfo[2]);
            if(m_StoryData.ContainsKey(key))
            {
                // A row whose key already exists adds its column 1 text to that entry's Content,
                // so multi-line stories are ordered by file order.
                m_StoryData[key].Content.Add(storyInfo[1]);
                continue;
            }

            StoryData data = new StoryData(storyInfo);
            m_StoryData.Add(key, data);
        }    
    }

    int ParseExpData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("cardlevel.basic", ref itemCount);
        m_ExpData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 2)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            m_ExpData.Add(int.Parse(itemInfo[0]), int.Parse(itemInfo[1]));
        }
        return itemCount;
    }

    int ParseMapswitchData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("mapswitch.Sheet1", ref itemCount);
        m_MapswitchData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 2)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            MapswitchData data = new MapswitchData(itemInfo);
            m_MapswitchData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Rows need at least 10 columns and are keyed by Id.
    /// </summary>
    int ParsePlayerLevelData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("playerlevel.level", ref itemCount);
        m_PlayerLevelData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 10)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            PlayerLevelData data = new PlayerLevelData(itemInfo);
            m_PlayerLevelData.Add(data.Id, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Rows need at least 17 columns, and the warning appends the file name after the count.
    /// </summary>
    int ParseSearchMaterialData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("searchmaterail.basic", ref itemCount);
        m_SearchMaterialData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 17)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns" + itemInfo.Length + "searchmaterail.basic");
                continue;
            }
            SearchMaterialData data = new SearchMaterialData(itemInfo);
            m_SearchMaterialData.Add(data.Id, data);
        }
        return itemCount;
    }

    /// <summary>
    /// No column check, so every row from index 3 on becomes a ShopData keyed by ID.
    /// ParseShopHomePVP reads the same shop.PVP text again into ShopHomeData with a 4-column
    /// minimum.
    /// </summary>
    int ParseShopPVPData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.PVP", ref itemCount);
        m_ShopPVPData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            ShopData data = new ShopData(itemInfo);
            m_ShopPVPData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// shop.LS feeds this dictionary and, through ParseShopHomeLostisland, m_ShopHomeLostisland.
    /// </summary>
    int ParseShopLostIslandData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.LS", ref itemCount);
        m_ShopLostIslandData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            ShopData data = new ShopData(itemInfo);
            m_ShopLostIslandData.Add(data.ID, data);
        }
        return itemCount;
    }

    int ParseShopGuildData()
    {
        int itemCount = 0;
        return itemCount;
    }

    /// <summary>
    /// shop.Raidboss is read here as ShopData and again by ParseShopHomeBoss as ShopHomeData.
    /// </summary>
    int ParseShopBossData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.Raidboss", ref itemCount);
        m_ShopBossData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            ShopData data = new ShopData(itemInfo);
            m_ShopBossData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Keyed by VipLevel, so each level appears once. VIP.NewVip below uses the same key scheme in
    /// its own dictionary.
    /// </summary>
    int ParseVIPLevelData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("VIP.Level", ref itemCount);
        m_VIPLevelData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            VIPLevelData data = new VIPLevelData(itemInfo);
            m_VIPLevelData.Add(data.VipLevel, data);
        }
        return itemCount;
    }

    int ParseVIPnewVIPData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("VIP.NewVip", ref itemCount);
        m_VIPnewVIPData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            VIPnewVIPData data = new VIPnewVIPData(itemInfo);
            m_VIPnewVIPData.Add(data.VipLevel, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Keyed by Type, so the table holds one mail template per type; a repeated type throws.
    /// </summary>
    int ParseMailData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("mail.Sheet1", ref itemCount);
        m_MailData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            MailData data = new MailData(itemInfo);
            m_MailData.Add(data.Type, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Both conversionnum sheets, change and Touchstone, are read without column checks and keyed
    /// by ID.
    /// </summary>
    int ParseConversionNumChangeData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("conversionnum.change", ref itemCount);
        m_ConversionNumChangeData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            ConversionNumChangeData data = new ConversionNumChangeData(itemInfo);
            m_ConversionNumChangeData.Add(data.ID, data);
        }
        return itemCount;
    }

    int ParseTouchstoneData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("conversionnum.Touchstone", ref itemCount);
        m_TouchstoneData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            TouchstoneData data = new TouchstoneData(itemInfo);
            m_TouchstoneData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Rows need at least 4 columns and are keyed by Id.
    /// </summary>
    int ParseBuffData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("bufftype.Sheet1", ref itemCount);
        m_BuffData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            BuffData data = new BuffData(itemInfo);
            m_BuffData.Add(data.Id, data);
        }
        return itemCount;
    }
    /// <summary>
    /// Public, so callers can reload only the charge table. The column check is "!= 3": a row with
    /// four columns is skipped just like one with two.
    /// </summary>
    public int  ParseChargeData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("charge.android", ref itemCount);
        m_ChargeItemData.Clear();

        //i 从3开始（跳过前2行的英文描述，还有第3行的注释）。
        for (int i = 3; i < itemList.Length; ++i)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length != 3)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ChargeItemData data = new ChargeItemData(itemInfo);
            m_ChargeItemData.Add(data.Id, data);
        }
        return itemCount;
    }
    /// <summary>
    /// Builds two star sets, daily and weekly, from column 1 of two tables. A row needs at least 4
    /// columns. Repeated star values are ignored rather than throwing.
    /// </summary>
    private int ParseExpeditionStartData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Expedition.Stardaliyreward", ref itemCount);
        m_ExpeditionDayStar.Clear();

        for(int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length <= 3)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            int star = int.Parse(itemInfo[1]);
            if(!m_ExpeditionDayStar.ContainsKey(star))
            {
                m_ExpeditionDayStar.Add(star,star);
            }
        }

        // itemCount is reused, so the returned value comes from the weekly table only.
        itemList = LoadText("Expedition.starweekreward", ref itemCount);
        m_ExpeditionWeekStar.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length <= 3)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            int star = int.Parse(itemInfo[1]);
            if (!m_ExpeditionWeekStar.ContainsKey(star))
            {
                m_ExpeditionWeekStar.Add(star, star);
            }
        }
        return itemCount;
    }
    /// <summary>
    /// Reads Expedition.mission into a local star-to-exp map (column 0 to column 1), then loads
    /// Expedition.Reward rows and passes each one's matching exp to UdpateExp. Only
    /// m_ExpeditionData is kept. Both tables need at least 4 columns per row.
    /// </summary>
    private int ParseExpeditionData()
    {
        int itemCount = 0;
        Dictionary<int, int> expList = new Dictionary<int,int>();
        string[] itemList = LoadText("Expedition.mission", ref itemCount);

        for(int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length <= 3)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            int star = int.Parse(itemInfo[0]);
            int exp = int.Parse(itemInfo[1]);
            // A repeated star value in the mission table throws from Dictionary.Add.
            expList.Add(star,exp);
        }

        itemList = LoadText("Expedition.Reward", ref itemCount);
        m_ExpeditionData.Clear();
        for(int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length <= 3)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ExpeditionData data = new ExpeditionData(itemInfo);
            m_ExpeditionData.Add(data.ID, data);
            // A reward row whose Star has no mission row skips UdpateExp and keeps whatever its
            // constructor set.
            if (expList.ContainsKey(data.Star))
            {
                data.UdpateExp(expList[data.Star]);
            }
        }
        // itemCount was overwritten by the second LoadText, so this is the Reward table's value.
        return itemCount;
    }

    /// <summary>
    /// Reads every line from index 0, with no header skip. A line equal to the next number starts
    /// the next bucket. Example: lines a, 1, b, c, 2, d give bucket 0 [a], bucket 1 [b, c] and
    /// bucket 2 [d]. A number that is not the next one, such as "3" while in bucket 1, is stored as
    /// tip text. Only buckets 0 to 4 exist, so a "5" marker followed by a tip line throws
    /// KeyNotFoundException.
    /// </summary>
    void ParseLoadingTip()
    {
        int itemCount = 0;
        string[] itemList = LoadText("loadingTips", ref itemCount);
        m_LoadingTips.Clear();
        m_LoadingTips.Add(0, new List<string>());
        m_LoadingTips.Add(1, new List<string>());
        m_LoadingTips.Add(2,  new List<string>());
        m_LoadingTips.Add(3, new List<string>());
        m_LoadingTips.Add(4, new List<string>());
        int index = 0;
        for(int i = 0; i < itemList.Length; ++i)
        {
            if (itemList[i] == (index + 1).ToString())
            {
                index++;
                continue;
            }
            m_LoadingTips[index].Add(itemList[i]);
        }
    }

    /// <summary>
    /// Rows need at least 4 columns and are keyed by ID. The Raidboss, PVP, Guild and LS versions
    /// below follow the same pattern into their own dictionaries.
    /// </summary>
    int ParseShopVIP()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.VIP", ref itemCount);
        m_ShopHomeVip.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ShopHomeData data = new ShopHomeData(itemInfo);
            m_ShopHomeVip.Add(data.ID, data);
        }
        return itemCount;
    }
   
    int ParseShopHomeBoss()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.Raidboss", ref itemCount);
        m_ShopHomeBoss.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ShopHomeData data = new ShopHomeData(itemInfo);
            m_ShopHomeBoss.Add(data.ID, data);
        }
        return itemCount;
    }

    int ParseShopHomePVP()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.PVP", ref itemCount);
        m_ShopHomePVP.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ShopHomeData data = new ShopHomeData(itemInfo);
            m_ShopHomePVP.Add(data.ID, data);
        }
        return itemCount;
    }


    int ParseShopHomeGuild()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.Guild", ref itemCount);
        m_ShopHomeGuild.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }
            ShopHomeData data = new ShopHomeData(itemInfo);
            m_ShopHomeGuild.Add(data.ID, data);
        }
        return itemCount;
    }

    int ParseShopHomeLostisland()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.LS", ref itemCount);
        m_ShopHomeLostisland.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ShopHomeData data = new ShopHomeData(itemInfo);
            m_ShopHomeLostisland.Add(data.ID, data);
        }
        return itemCount;
    }
    /// <summary>
    /// Same 4-column rule as the ShopHome parsers, but rows become ShopEventData.
    /// </summary>
    int ParseShopEvent()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shop.Event", ref itemCount);
        m_ShopEventData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ShopEventData data = new ShopEventData(itemInfo);
            m_ShopEventData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// No column check; rows go straight to GiftData and are keyed by ID.
    /// </summary>
    int ParseGiftData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Gift.Sheet1", ref itemCount);
        m_GiftData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            GiftData data = new GiftData(itemInfo);
            m_GiftData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// The three Fight5 sheets are loaded the same way, with no column check, each keyed by its
    /// data ID.
    /// </summary>
    int ParseFing5FightRound()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Fight5.FightRound", ref itemCount);
        m_Fing5FightRoundData.Clear();

        for(int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            Fing5FightRoundData data = new Fing5FightRoundData(itemInfo);
            m_Fing5FightRoundData.Add(data.ID,data);
        }
        return itemCount;
    }

    int ParseFing5OpenCard()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Fight5.OpenCard", ref itemCount);
        m_Fing5OpenCardData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            Fing5OpenCardData data = new Fing5OpenCardData(itemInfo);
            m_Fing5OpenCardData.Add(data.ID, data);
        }
        return itemCount;
    }

    int ParseFing5SelectScore()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Fight5.SelectScore", ref itemCount);
        m_Fing5SelectScoreData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            Fing5SelectScoreData data = new Fing5SelectScoreData(itemInfo);
            m_Fing5SelectScoreData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Guild.Level rows become ClanData and need at least 4 columns.
    /// </summary>
    int ParseClanData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Guild.Level", ref itemCount);
        m_ClanData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length < 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            ClanData data = new ClanData(itemInfo);
            m_ClanData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Requires exactly 4 columns; longer or shorter rows are skipped with a warning.
    /// </summary>
    int ParseGuildDonateData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Guild.Donate", ref itemCount);
        m_GuildDonateData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            if (itemInfo.Length != 4)
            {
                LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + itemInfo.Length);
                continue;
            }

            GuildDonateData data = new GuildDonateData(itemInfo);
            m_GuildDonateData.Add(data.ID, data);
        }
        return itemCount;
    }


    /// <summary>
    /// No column check; a repeated ID throws.
    /// </summary>
    int ParseGuildDailyEventData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Guild.GuildDailyEvent", ref itemCount);
        m_GuildDailyEventData.Clear();

        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            GuildDailyEventData data = new GuildDailyEventData(itemInfo);
            m_GuildDailyEventData.Add(data.ID, data);
        }
        return itemCount;
    }   
   
    /// <summary>
    /// Keyed by BOSSID, so each boss has one reset row.
    /// </summary>
    int ParseGuildBossResetData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Guild.GuildBossreset", ref itemCount);
        m_GuildBossResetData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            GuildBossResetData data = new GuildBossResetData(itemInfo);
            m_GuildBossResetData.Add(data.BOSSID, data);
        }
        return itemCount;
    }  

    int ParseRaidGuildBossRewardData()
    {
        int itemCount = 0;
        return itemCount;
    }

   
    /// <summary>
    /// Column 0 is the key, column 1 needTime, and columns 2 and 3 are comma lists of equipment IDs
    /// that get unlocked for decompose and compose. There is no column check, so a row shorter than
    /// four fields throws IndexOutOfRangeException.
    /// </summary>
    int ParseFurnaceLevelData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Furnace.Level", ref itemCount);
        m_FurnaceLevelData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            FurnaceLevelData data = new FurnaceLevelData();
            data.needTime = int.Parse(itemInfo[1]);
            // RemoveEmptyEntries makes "3,,5," yield 3 and 5, and an empty cell yield no IDs.
            foreach (string id in itemInfo[2].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                data.UnlockDeComposeEquip.Add(int.Parse(id));
            }
            foreach (string id in itemInfo[3].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                data.UnlockComposeEquip.Add(int.Parse(id));
            }
            m_FurnaceLevelData.Add(int.Parse(itemInfo[0]), data);
        }
        return itemCount;
    }

    /// <summary>
    /// Column 2 holds "id:count" pairs separated by ';'. For example, "101:2;102:5" gives
    /// MaterialMap {101: 2, 102: 5}. The indexer means a repeated material ID keeps its last count,
    /// and a pair without ':' throws IndexOutOfRangeException.
    /// </summary>
    int ParseFurnaceDecomposeData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Furnace.Decompose", ref itemCount);
        m_FurnaceDecomposeData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            FurnaceDecomposeData data = new FurnaceDecomposeData();
            data.needEnergy = int.Parse(itemInfo[1]);
            foreach (string pair in itemInfo[2].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = pair.Split(':');
                data.MaterialMap[int.Parse(idCount[0])] = int.Parse(idCount[1]);
            }
            m_FurnaceDecomposeData.Add(int.Parse(itemInfo[0]), data);
        }
        return itemCount;
    }

    /// <summary>
    /// Column 1 is Time, column 2 needEnergy, column 3 the material pairs, and an optional column 4
    /// the guild material pairs. Both pair lists use the "id:count;id:count" format of the
    /// decompose table.
    /// </summary>
    int ParseFurnaceSyntheticData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Furnace.Synthetic", ref itemCount);
        m_FurnaceSyntheticData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            FurnaceSyntheticData data = new FurnaceSyntheticData();
            data.Time = int.Parse(itemInfo[1]);
            data.needEnergy = int.Parse(itemInfo[2]);
            foreach (string pair in itemInfo[3].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = pair.Split(':');
                data.MaterialMap[int.Parse(idCount[0])] = int.Parse(idCount[1]);
            }
            // A row with only four columns leaves GuildMaterialMap as the constructor created it.
            if (itemInfo.Length > 4)
            {
                foreach (string pair in itemInfo[4].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] idCount = pair.Split(':');
                    data.GuildMaterialMap[int.Parse(idCount[0])] = int.Parse(idCount[1]);
                }
            }
            m_FurnaceSyntheticData.Add(int.Parse(itemInfo[0]), data);
        }
        return itemCount;
    }

    /// <summary>
    /// No column check; rows are keyed by Id, and a repeated Id throws.
    /// </summary>
    int ParseExpeditionGuildReward()
    {
        int itemCount = 0;
        string[] itemList = LoadText("Expedition.Guildreward", ref itemCount);
        m_ExpeditionGuildRewardData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            ExpeditionGuildRewardData data = new ExpeditionGuildRewardData(itemInfo);
            m_ExpeditionGuildRewardData.Add(data.Id, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Rows from shopCardBag.description are keyed by Id without a column check.
    /// </summary>
    int ParseShopCardDescriptionData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("shopCardBag.description", ref itemCount);
        m_ShopCardDescriptionData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            ShopCardDescriptionData data = new ShopCardDescriptionData(itemInfo);
            m_ShopCardDescriptionData.Add(data.Id, data);
        }
        return itemCount;
    }

    int ParseServerNameInfoData()
    {
        int itemCount = 0;
        return itemCount;
    }

    /// <summary>
    /// Keyed by Id from card.Appear. Unlike ParseCardData, it does not group by Id / 1000.
    /// </summary>
    int ParseCardSubData()
    {
        int itemCount = 0;

        string[] itemList = LoadText("card.Appear", ref itemCount);
        m_CardSubData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            CardSubData data = new CardSubData(itemInfo);
            m_CardSubData.Add(data.Id, data);
        }
        return itemCount;
    }

    /// <summary>
    /// Rows from Equipmentevolve.Sheet1 are keyed by ID. The levelup sheet of the same file goes to
    /// m_EquipmentLevelupCostData through its own parser.
    /// </summary>
    int ParseEquipmentSubData()
    {
        int itemCount = 0;

        string[] itemList = LoadText("Equipmentevolve.Sheet1", ref itemCount);
        m_EquipmentSubData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            EquipmentSubData data = new EquipmentSubData(itemInfo);
            m_EquipmentSubData.Add(data.ID, data);
        }
        return itemCount;
    }

    /// <summary>
    /// The ratio table uses the indexer, so a repeated ID keeps the last row. float.Parse uses
    /// the invariant culture's decimal separator. The returned value is the attributevalue table's,
    /// since itemCount is overwritten.
    /// </summary>
    int ParseDevilFruitData()
    {
        int itemCount = 0;
        string[] itemList = LoadText("DevilFruit.ratio", ref itemCount);
        m_DevilFruitRateData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            m_DevilFruitRateData[int.Parse(itemInfo[0])] = float.Parse(itemInfo[1], System.Globalization.CultureInfo.InvariantCulture);
        }

        itemList = LoadText("DevilFruit.attributevalue", ref itemCount);
        m_DevilFruitMaxData.Clear();
        for (int i = 3; i < itemList.Length; i++)
        {
            string[] itemInfo = itemList[i].Split('\t');
            // Keyed by ID through Dictionary.Add, so unlike the ratio table above, a repeated ID
            // throws.
            DevilFruitMaxData data = new DevilFruitMaxData(itemInfo);
            m_DevilFruitMaxData.Add(data.ID, data);
        }
        return itemCount;

    }
    private void CheckData()
    {
    }

    private void CheckMonsterSkill()
    {
        foreach (var pair in m_MonsterData)
        {
            var monsterID = pair.Key;
            var data = pair.Value;
            for (int i = 0; i < data.Skill.Length; i++)
            {
                if (!SkillData.ContainsKey(data.Skill[i]))
                {
                    Debug.LogError("Monster ID:" + monsterID + "_Skill ID:" + data.Skill[i]);
                }
            }
        }
    }

    private void CheckMapReward()
    {
    }


    /// <summary>
    /// Applies each SMapInfoData to the level with the same key, updating it in place when present.
    /// An unknown key gets a new LevelData stored under the map's key, not under any ID the data
    /// carries.
    /// </summary>
    public void UpdateLevelData(IDSMapInfoDataMap mapInfoData)
    {
        foreach (var item in mapInfoData)
        {
            int key = item.Key;
            SMapInfoData value = item.Value;

            if (this.LevelData.ContainsKey(key))
            {
                this.LevelData[key].UpdateData(value);
            }
            else
            {
                // Builds the entry from two empty string fields so the row constructor can run,
                // then lets UpdateData fill it.
                LevelData data = new LevelData(new string[] { string.Empty, string.Empty });
                data.UpdateData(value);
                this.LevelData.Add(key, data);
            }
        }
    }

    /// <summary>
    /// Returns the largest star key in the daily set when flag is true, and in the weekly set
    /// otherwise. An empty set, or one with only non-positive keys, returns 0. For example, keys
    /// {3, 6, 9} return 9.
    /// </summary>
    public int GetExpeditionMaxStar(bool flag)
    {
        int num = 0;
        Dictionary<int, int> sData = null;
        if (flag)
        {
            sData = ExpeditionDayStar;
        }
        else
        {
            sData = ExpeditionWeekStar;
        }
        foreach (var item in sData)
        {
            int id = item.Key;
            if (id > num)
            {
                num = id;
            }
        }
        return num;
    }
    #endregion
}
