/*
 * Holds the game's shared tuning values, id tables and a few lookup helpers as static members of
 * one class. Const members are fixed at compile time. The plain static fields start with built-in
 * defaults. LoadConfig reads the "_config" text resource as key=value lines and overwrites some of
 * those fields in place, so code that reads a field before LoadConfig runs sees the default.
 * GetSmallIcon, isCurrency and GetMoneyType are stateless helpers that turn ids into icon names,
 * currency checks and currency tags.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class GameEnum  {
    public const float PanelSwitchDuration = 0.5f; 
    public const float PanelMoveDuration = 0.3f; 
    public const char MULTI = '×';
    public const int CARD_EXP = 22; //单个经验卡EXP表id
    public const int CARD_EXPID01 = 4001100;//尼娜6星满级卡片Id
    public const int CARD_EXPID02 = 4002100;//伊芙琳6星满级卡片Id
    public const int CARD_EXPID03 = 4003100;//米歇尔6星满级卡片Id
    public const int MonthCardTemp = 100018; //月卡
    public const int Pro_TYPE = 21;

	/// <summary>
	/// From here on most fields are public static without readonly, so any code can reassign them
	/// at runtime, and LoadConfig does so for some of them. The const fields above are copied into
	/// calling code at compile time instead.
	/// </summary>
	public static int BAG_Other = -1;
	public static int BAG_CARD = 2; //卡片
	public static int BAG_BANK = 3;  //金库
	public static int BAG_EQUIPMENT = 4;//装备
	public static int BAG_GuildEmplpy = 5;//工会雇佣
	/// <summary>
	/// Defaults to 0 until LoadConfig finds a "PurgeTicketPrice" key.
	/// </summary>
	public static int PurgeTicketPrice = 0;
	/// <summary>
	/// The array is shared and mutable, so writing to one element changes it for every reader.
	/// </summary>
	public static string[] ItemSmallIcon = new string[]{"[exp1]","[exp2]","[exp3]"};//三种经验卡的图标名称
	
	//外网测试的时候进到新手引导的地方
	public static int FirstGuildMapId = 200011;//从这里开始工会引导
	public static int FirstMapID = 10101;
	public static int FirstMapIDHard = 20101;//困难的从这里开始引导进去
	public static int FirstMapIDNightmare = 30101;//噩梦难度从这个图开始引导
	public static int NewPlayerMapID = 10103; //玩家现有等级对应的图
	#region config 关卡相关
	/// <summary>
	/// These currency kinds are const rather than static because GetMoneyType uses them as switch
	/// case labels, which C# only allows for constants.
	/// </summary>
	public const int MoneyType_Coin = 1;//普通眼币
	public const int MoneyType_Gold = 2;//钻石
	public const int MoneyType_ArenaCoin = 3;//竞技场眼币
	public const int MoneyType_Boss = 4;//boss币
	public const int MoneyType_LostIsland = 5;
	public const int MoneyType_Guild = 6;
		
	public static int MaxEquipmentEvolve = 10;//装备最大进阶等级
	public static int SweepTicketID = 9999;//扫荡卷id
	public static int LimitUpgradeLevel = 6;//伙伴升级限制
	public static int LimitUpgradeSkll= 8;//基础技能升级限制

	public static string HomePost = "Poster";
	public static string RechargePost = "RechargePoster";

	public static int GuildCreateCost = 100;//创建工会需要钻石数目
	public static string PVE_EVENT_POST = "PveEventPost";//pve活动显示预告海报
    public static string FiveBattleMoneyID = "[fbp]";
    public static int FiveBattleLimit = 13;

    public static string PveEventName = string.Empty;
    public static int TeamMaxNum = 5;
    /// <summary>
    /// LoadConfig replaces this with the "LoginURL" value. Its line parser skips any line with more
    /// than one '=', so a URL containing '=' cannot come from the file and this default stays.
    /// </summary>
    public static  string LoginURL = "http://tg3.jalvavio.example"; //登陆请求地址
    public static  string PROMO_URL = "http://tg3.jalvavio.example/news/";//公告请求地址
    public static  string CurrencyName = string.Empty; //眼币名字

	public static int EquipmentMaxLevel = 60;//装备最大等级
	public static int MinEventType = 3;//任务规则启开始点
	public static int MaxEventType = 13;//任务开启点
	public static int DefTeamID = 5;//默认队伍ID
	public static int LostIsLandMapID = 70000;//孤岛地图ID
	#endregion

	#region config 竞技场 世界boss冒险
	public static int BossLeftNumMax = 5;//boss攻击次数
	public static int BossBuyNumMax = -1;//boss攻击购买限制,-1表示无限制

	/// <summary>
	/// LoadConfig overwrites entries by index from the comma-separated "ExpeditionResetCost" key.
	/// Values beyond the fourth are ignored, and missing ones keep their defaults: "5,15" gives
	/// {5,15,30,40}.
	/// </summary>
	public static int[] ExpeditionResetCost = new int[4]{10,20,30,40};

	/// <summary>
	/// LoadConfig sets this from the key "ExpeditionTaskTime01", and the float below from
	/// "ExpeditionTaskTime02". Neither key matches its field name, so search the config by those
	/// keys.
	/// </summary>
	public static int ExpeditionTimeXishuLevel = 150;
	public static float ExpeditionTimeXishuBaifeibi = 0.02f;

	/// <summary>
	/// Overwritten element by element from the comma-separated "dictBossReward" key, with at most
	/// four values used.
	/// </summary>
	public static int[] BossReward = new int[4]{82001,2,82001,4};
	#endregion

	#region config 锻炼
	public static int MineAttackMax = 10;
	#endregion

	#region config PVP
	public static int PVPAttackNum = 10;//竞技场arenaattackdailynum
	public static int SearchMineLeftTime = 180;
	#endregion
	/*工会关卡的宝箱机会次数*/
	public static int GuildBossAttackNumMax = 1;//工会boss每天攻击次数的限制吧
	/*贡献度*/
	public static int GuildBossGuWuMoney = 50;//每天鼓舞的需要的眼币
	public static int GuildBossGuWuMoneyADD = 10;//每天鼓舞为了提升难度的眼币

	public static int Myst_CostDoublePoint = 300;//每次鼓舞消耗的钻石数
	/*工会雇佣兵的相关*/
	public static int GuildExpeditionDoubleCost = 0; //工会雇佣兵探险双倍积分消耗
	public static int JoinGuildExpeditionCost = 100; //每次加入工会雇佣兵需要积分

	/// <summary>
	/// Filled only by LoadConfig from the ShopTips_0 to ShopTips_9 keys. It is never cleared, so a
	/// later LoadConfig call adds new ids but cannot replace text already stored.
	/// </summary>
	public static Dictionary<int,string> ShopSummonTips = new Dictionary<int,string>();//召唤、商店付费提示
	#region config //开启关卡的等级定义
	public static  int OPEN_Mission_LEVEL = 8;
	public static  int OPEN_EVENT_LEVEL = 14;
	public static  int OPEN_PVP_LEVEL = 13;
	public static  int OPEN_Expedition_LEVEL = 15;
	public static  int OPEN_BOSS_LEVEL = 18;
	public static  int OPEN_LostIsland_LEVEL = 15;
	public static  int OPEN_Mine_LEVEL = 20;
	public static  int OPEN_EliteBoss_LEVEL = 14;
	public static  int OPEN_Guild_LEVEL = 7;
	public static int OPEN_SupperPurge_Level = 8;//扫荡关卡


	public static int DoubelEngageCost = 50;//加速双倍消耗钻石
	public static int BuyBossNumMoney = 0;//购买boss挑战次数的时候要消耗多少眼币

	public static int PVPResetCoolDownGold = 20;//pvp重置时间消耗钻石数
	public static int SendEnergyHopeNum = 5;//赠送总数
	public static int GetEnergyMax = 10;//领取的次数

	public static int RecoveryOneHopeSecond = 5;//5秒恢复一点希望
	/// <summary>
	/// Five entries, one per team slot, matching TeamMaxNum = 5.
	/// </summary>
	public static int[] TeamLockLevel = new int[5]{0,0,10,20,40};//队伍是否锁定要求的等级

	public static int MineSearchBaseTime = 60;//搜索时间
	public static int SearchMineCost = 1000;//搜索的时候写死消耗眼币
	public static int FiveBattleHope = 20;
	public static int FiveBattleGold = 100;
	public static int FiveBattleAttackNum = 5;
	public static int PveEventMoneyID = 20001;
	public static int FivebattleExtraReward = 200;//EXTRA REWARD 对应钻石
	public static int FiveBattleExtraTime = 0;
	public static int BaseSummonPrice = 100;
	#endregion

	public static  int EliteBossAttackNum = 1;//精英关卡没天可攻击的次数
	public static int Myst_Before_HourTime = 1;//每次能鼓舞到boss出现的前多少小时
	public static int Myst_After_HourTime = 1;//boss消失之后游戏界面的boss还是存在吗？？

	//任务类型
	public static int MissionTrackType_Null = 0;
	/// <summary>
	/// The types run from 1 to 24, and no field uses 15. MissionTrackType_End is 25, one above the
	/// highest type.
	/// </summary>
	public static int MissionTrackType_PVE_Normal = 1;//PVE普通关卡挑战次数
	public static int MissionTrackType_SkillLevelUP = 2;//技能强化次数
	public static int MissionTrackType_lottery = 3;//抽卡
	public static int MissionTrackType_PVE_Hard = 4;//挑战高级关卡
	public static int MissionTrackType_RaidBoss = 5;//挑战世界BOSS
	public static int MissionTrackType_PVE_EXP = 6;//经验关
	public static int MissionTrackType_PVE_Single = 7;//困难的，出售纪念品recycle
	public static int MissionTrackType_PVE_Money = 8;//收集过的金钱币的记五
	public static int MissionTrackType_PVP = 9;//竞技场次数
	public static int MissionTrackType_HOLE = 10;//鼓舞
	public static int MissionTrackType_LOSTILAND_KILL_ENEMY = 11;//击杀独立小岛敌人
	public static int MissionTrackType_MONTHCARD_REWARD = 12;//领取月卡奖励
	public static int MissionTrackType_MONTHCARD_HOPE = 13;//领取月卡希望奖励
	public static int MissionTrackType_Special = 14;//每日，每周，每月挑战任务
	public static int MissionTrackType_Random_Activity = 16;//探険次数
	public static int MissionTrackType_Random_CardLevelup = 17;//强化卡片次数
	public static int MissionTrackType_vip = 18;//VIP Level
	public static int MissionTrackType_sendFriendHope = 19;//赠送好友的希望
	public static int MissionTrackType_completeNMission = 20;//H图通关次数
	public static int MissionTrackType_sendHope100 = 21;//单次赠送的希望
	public static int MissionTrackType_Expedition = 22;//冒险
	public static int MissionTrackType_TouchStone = 23;//试炼
	public static int MissionTrackType_Nightmare = 24;//N图通关次数
	public static int MissionTrackType_End = 25;//任务最大处理范围
	
	//five battle

	public static string FiveBattleSummon1 = string.Empty;
	public static string FiveBattleSummon2 = string.Empty;
	public static string FiveBattleSummon3 = string.Empty;
	public static string FiveBattleSummon4 = string.Empty;
	public static string FiveBattleSummon5 = string.Empty;
	public static string FiveBattleSummon6 = string.Empty;
	public static string FiveBattleSummon7 = string.Empty;
	public static string FiveBattleSummon8 = string.Empty;
	public static string FiveBattleSummon9 = string.Empty;
	public static string FiveBattleSummon10 = string.Empty;

	/// <summary>
	/// Builds "&lt;BundleName&gt;_9&lt;Rarity&gt;" from the card table, so a card with bundle "abc"
	/// and rarity 3 gives "abc_93". DataManager.Instance must already exist. An id missing from
	/// CardData is logged as an error and produces the empty name with rarity 1.
	/// </summary>
	public static string GetSmallIcon(int cardID)
	{
		string iconName = string.Empty;
		int rarity = 1;
		if (DataManager.Instance.CardData.ContainsKey(cardID))
		{
			CardData data =  DataManager.Instance.CardData[cardID];
			iconName = data.BundleName;
			rarity = data.Rarity;
		}else {
            LogManager.Log_Error("Class: GameEnum ,function:GetSmallIcon.CardID:" +cardID);
		}
		return string.Format("{0}_9{1}",iconName,rarity);
	}

    public static bool isCurrency(int ID) {
        // Both bounds are exclusive, so ids 99999 to 100021 count as currency. MonthCardTemp
        // (100018) and the Ore, CrudeOil and Slag ids (100015 to 100017) fall in that range.
        return ID > 99998 && ID < 100022;

    }

	
	#region config minelist

	public static  int Ore = 100015;//试练场的矿石id
	public static  int CrudeOil = 100016;//试练场的210
	public static  int Slag = 100017;//布朗尼矿材
	public static  int Debris = 50004;//眼神的试纸验
	public static  int Crystal = 50005;//翻车鱼化石

	public static int SubstractOneMinCost = 1;//1钻石=10分钟
	public static int MaxRecoverEnergy = 2160;//能量的数目(有时候试练发现时间按钮消失了，这样能量总数大于这个值就可以出现并几钻石)

	public static int EnergyGenerateTime = 120;//一分钟时间间隔减少一次能量
	#endregion

    #region config

	public static int BaseMapADDID = 10000;//根据玩家等级进到对应图
	/// <summary>
	/// Maps the six MoneyType_ codes (1 to 6) to their bracketed tag. Any other value returns an
	/// empty string rather than throwing.
	/// </summary>
	public static string GetMoneyType(int currencyType){
		switch(currencyType){ 
			case MoneyType_Coin:
				return "[coin]";
			case MoneyType_Gold:
				return "[gold]";
			case MoneyType_ArenaCoin:
				return "[AC]";
			case MoneyType_Boss:
				return "[BM]";
			case MoneyType_LostIsland:
				return "[LM]";
			case MoneyType_Guild:
				return "[GuildM]";
				default :
				return string.Empty;
		}
	}
    #endregion


    #region 加载config
    /// <summary>
    /// Each override is applied in order, and Int32.Parse or float.Parse throws on text that is not
    /// a number. A bad value therefore stops the method partway: fields handled earlier are
    /// updated, and those handled later keep their defaults.
    /// </summary>
    public static void LoadConfig()
    {
        string[] readLines = ResourceManager.LoadText("_config");
        Dictionary<string,string> configValue = new Dictionary<string, string>();
        foreach (var str in readLines)
        {
            // Only lines with exactly one '=' are kept. Key and value are not trimmed, so
            // "MineAttackMax = 5" stores the key "MineAttackMax " and that override is never
            // found.
            string[] strValue = str.Split('=');
            if (strValue.Length == 2)
            {
                // Dictionary.Add throws on a repeated key, so a key that appears twice in the file
                // aborts the whole load at this point.
                configValue.Add(strValue[0],strValue[1]);
            }
        }

        if (configValue.ContainsKey("ExpeditionResetCost")) {
            string[] value = configValue["ExpeditionResetCost"].Split(',');
            // Walks every parsed value but writes only those with an index inside the array, so
            // extra values are never parsed.
            for (int i = 0;i<value.Length;++i) {
                if (i < ExpeditionResetCost.Length) {
                    ExpeditionResetCost[i] = Int32.Parse(value[i]);
                }
            }
        }

        if (configValue.ContainsKey("ExpeditionTaskTime01"))
        {
            ExpeditionTimeXishuLevel = Int32.Parse(configValue["ExpeditionTaskTime01"]);
        }

        if (configValue.ContainsKey("ExpeditionTaskTime02"))
        {
            // The decimal separator in the file is '.', whatever the device's culture.
            ExpeditionTimeXishuBaifeibi = float.Parse(configValue["ExpeditionTaskTime02"], System.Globalization.CultureInfo.InvariantCulture);
        }


        if (configValue.ContainsKey("MineSearchBaseTime"))
        {
            MineSearchBaseTime = Int32.Parse(configValue["MineSearchBaseTime"]);
        }

        if (configValue.ContainsKey("dictBossReward"))
        {
            string arrayStr = configValue["dictBossReward"];
            string[] array = arrayStr.Split(',');
            // j is the smaller of the two lengths: six config values fill the four slots, while
            // two values replace only BossReward[0] and [1].
            for (int i = 0,j = Math.Min(array.Length, BossReward.Length); i < j; i++)
            {
                BossReward[i] = Int32.Parse(array[i]);
            }
        }


        //MineAttackMax
        if (configValue.ContainsKey("MineAttackMax"))
        {
            MineAttackMax = Int32.Parse(configValue["MineAttackMax"]);
        }

        //SearchMineCost
        if (configValue.ContainsKey("SearchMineCost"))
        {
            SearchMineCost = Int32.Parse(configValue["SearchMineCost"]);
        }

        //PROMO_URL
        if (configValue.ContainsKey("PROMO_URL"))
        {
            // String settings are taken verbatim, including any surrounding spaces, and
            // "PROMO_URL=" sets an empty string.
            PROMO_URL = configValue["PROMO_URL"];
        }

        //LoginURL
        if (configValue.ContainsKey("LoginURL"))
        {
            LoginURL = configValue["LoginURL"];
        }


        if (configValue.ContainsKey("PVPAttackNum"))
        {
            PVPAttackNum = Int32.Parse(configValue["PVPAttackNum"]);
        }


        if (configValue.ContainsKey("SearchMineLeftTime"))
        {
            SearchMineLeftTime = Int32.Parse(configValue["SearchMineLeftTime"]);
        }


        if (configValue.ContainsKey("PveEventMoneyID"))
        {
            PveEventMoneyID = Int32.Parse(configValue["PveEventMoneyID"]);
        }


        if (configValue.ContainsKey("BaseSummonPrice"))
        {
            BaseSummonPrice = Int32.Parse(configValue["BaseSummonPrice"]);
        }


        if (configValue.ContainsKey("FiveBattleSummon1"))
        {
            FiveBattleSummon1 = configValue["FiveBattleSummon1"];
        }

        if (configValue.ContainsKey("FiveBattleSummon2"))
        {
            FiveBattleSummon2 = configValue["FiveBattleSummon2"];
        }

        if (configValue.ContainsKey("FiveBattleSummon3"))
        {
            FiveBattleSummon3 = configValue["FiveBattleSummon3"];
        }

        if (configValue.ContainsKey("FiveBattleSummon4"))
        {
            FiveBattleSummon4 = configValue["FiveBattleSummon4"];
        }

        if (configValue.ContainsKey("FiveBattleSummon5"))
        {
            FiveBattleSummon5 = configValue["FiveBattleSummon5"];
        }

        if (configValue.ContainsKey("FiveBattleSummon6"))
        {
            FiveBattleSummon6 = configValue["FiveBattleSummon6"];
        }

        if (configValue.ContainsKey("FiveBattleSummon7"))
        {
            FiveBattleSummon7 = configValue["FiveBattleSummon7"];
        }

        if (configValue.ContainsKey("FiveBattleSummon8"))
        {
            FiveBattleSummon8 = configValue["FiveBattleSummon8"];
        }

        if (configValue.ContainsKey("FiveBattleSummon9"))
        {
            FiveBattleSummon9 = configValue["FiveBattleSummon9"];
        }

        if (configValue.ContainsKey("FiveBattleSummon10"))
        {
            FiveBattleSummon10 = configValue["FiveBattleSummon10"];
        }

        if (configValue.ContainsKey("PveEventName"))
        {
            PveEventName = configValue["PveEventName"];
        }

        //工人配置
        if (configValue.ContainsKey("GuildBossAttackNumMax"))
        {
            GuildBossAttackNumMax = Int32.Parse(configValue["GuildBossAttackNumMax"]);
        }
        if (configValue.ContainsKey("GuildBossGuWuMoney"))
        {
            GuildBossGuWuMoney = Int32.Parse(configValue["GuildBossGuWuMoney"]);
        }
        if (configValue.ContainsKey("GuildBossGuWuMoneyADD"))
        {
            GuildBossGuWuMoneyADD = Int32.Parse(configValue["GuildBossGuWuMoneyADD"]);
        }
        if (configValue.ContainsKey("Myst_CostDoublePoint"))
        {
            Myst_CostDoublePoint = Int32.Parse(configValue["Myst_CostDoublePoint"]);
        }
        if (configValue.ContainsKey("Myst_Before_HourTime")) {
            Myst_Before_HourTime = Int32.Parse(configValue["Myst_Before_HourTime"]);
        }

        if (configValue.ContainsKey("Myst_After_HourTime"))
        {
            Myst_After_HourTime = Int32.Parse(configValue["Myst_After_HourTime"]);
        }

        //工人佣兵
        if (configValue.ContainsKey("GuildExpeditionDoubleCost")) {
            GuildExpeditionDoubleCost = Int32.Parse(configValue["GuildExpeditionDoubleCost"]);
        }
        if (configValue.ContainsKey("JoinGuildExpeditionCost")) {
            JoinGuildExpeditionCost = Int32.Parse(configValue["JoinGuildExpeditionCost"]);
        }

        if (configValue.ContainsKey("PurgeTicketPrice"))
        {
            PurgeTicketPrice = Int32.Parse(configValue["PurgeTicketPrice"]);
        }

        if (configValue.ContainsKey("DoubelEngageCost"))
        {
            DoubelEngageCost = Int32.Parse(configValue["DoubelEngageCost"]);
        }

        if (configValue.ContainsKey("PVPResetCoolDownGold"))
        {
            PVPResetCoolDownGold = Int32.Parse(configValue["PVPResetCoolDownGold"]);
        }

        //召唤、商店付费提示
        for (int i = 0,j = 10; i < j; i++) {
            if (configValue.ContainsKey("ShopTips_" + i)) {
                var strValue = configValue["ShopTips_" + i];
                string[] pairValue = strValue.Split(':');
                if (pairValue.Length == 2) {
                    int key = Int32.Parse(pairValue[0]);
                    // The first entry for an id wins. A later ShopTips_ key with the same id is
                    // dropped silently.
                    if (!ShopSummonTips.ContainsKey(key)) {
                        ShopSummonTips.Add(key,pairValue[1]);
                    }
                }
            }
        }


    }
    #endregion

    /// <summary>
    /// ConversionNumChangeData.Type of the guild boss attack-reset prices (1 is hard map runs, 6
    /// expedition hire, 8 the island reset).
    /// </summary>
    public static int AddResetBossAttackCount = 10;

    /// <summary>
    /// Chat channels, the values of EChatType: 1 world, 2 guild, 3 private.
    /// </summary>
    public enum ChatTypeDefine
    {
        CHAT_WORLD = 1,
        CHAT_TEAM = 2,
        CHAT_PRIVATE = 3,
        CHAT_SYSTEM = 4,
    }

    /// <summary>
    /// Row filter of the card picker: all, or CardInfo.ClassState 1 to 3 (front, middle, back).
    /// </summary>
    public enum DESTINYCLASS
    {
        DC_ALL = 0,
        DC_F = 1,
        DC_M = 2,
        DC_B = 3,
    }

    public enum EBossType
    {
        /// <summary>
        /// global:: is required because inside GameEnum the plain name EBossType would refer to
        /// this nested enum rather than the top-level one.
        /// </summary>
        EBossType_Clan = global::EBossType.EBT_Guild,
    }

    /// <summary>
    /// LevelData.MapTypeSub: 1 normal, 2 hard, 3 event, 4 island, 5 guild, 6 nightmare.
    /// </summary>
    public enum MapTypeSub
    {
        MapTypeSub_Nightmare = 6,
    }

    /// <summary>
    /// SDailyMissionTrackInfo.state: 4 complete (reward claimable), 5 committed (claimed).
    /// </summary>
    public enum MissionState
    {
        Complete = 4,
        Commited = 5,
    }

    /// <summary>
    /// Reward item ids that stand for a purchase rather than an item.
    /// </summary>
    public enum PaySiteType
    {
        /// <summary>
        /// An enum member's value must be a constant, which is one reason MonthCardTemp is declared
        /// const. Casting this member to int gives 100018 for comparing with reward item ids.
        /// </summary>
        GoldMonthCard = MonthCardTemp,
    }
}
