using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// One character's state. A new one is seeded from the game's tables: level 1 of
    /// playerlevel.level (energy, bag size, friend limit, and its coin and gold reward as the starting
    /// purse), the first unevolved cards of card.General in the first team, and the limits of VIP level 0.
    /// Where the wire structs are the plain record of something (a card, a mail, a team), they are kept as is.
    /// </summary>
    public partial class Player
    {
        public const int TEAM_COUNT = 4;
        public const int START_CARDS = 3;

        private readonly Tables m_Tables;

        public readonly long Id;
        public string Nickname;

        public int Level = 1;
        /// <summary>Experience gained within the current level.</summary>
        public int Exp;
        public int Energy;
        /// <summary>Unix time the next point of energy comes, while energy is below the maximum.</summary>
        public long EnergyTime;
        public int Coin;
        public int Gold;
        public int VipLevel;
        public int VipGold;
        public uint Tutorial;
        /// <summary>The last stage cleared in each difficulty; 0 for none.</summary>
        public int Mission;
        public int HardMission;
        public int NightmareMission;
        public int SkillPoint;
        public int Soul;
        public int PvpLeftNum;
        public int PvpRank;
        public int PvpMoney;
        public int Honor;
        public int BossLeftNum;
        public int EnergyStone;
        public int ExpeditionEnergy;
        public int FriendEnergyGot;
        public string FriendReferrer = string.Empty;
        public bool FirstCharged;
        public bool FirstChargeRewardTaken;

        public readonly SBagInfo CardBag = new SBagInfo();
        public readonly SBagInfo BankBag = new SBagInfo();
        public readonly SBagInfo EquipmentBag = new SBagInfo();
        /// <summary>Team id (1 to 4, and GameEnum.DefTeamID) to team position (0 to 4) to bag slot and leader mark.</summary>
        public readonly CardArrayMap Teams = new CardArrayMap();

        /// <summary>Stars won per stage.</summary>
        public readonly mapIntInt MapStars = new mapIntInt();
        public readonly vectorMailInfos Mails = new vectorMailInfos();
        public readonly vectorMineHoleSimpleInfo Mines = new vectorMineHoleSimpleInfo();
        public readonly vectorMineHoleSimpleInfo AssistedMines = new vectorMineHoleSimpleInfo();
        public readonly vectorMineHoleInviteInfo MineInvites = new vectorMineHoleInviteInfo();
        public int MineMoney;
        public readonly SPVEActivityRelate PveActivity = new SPVEActivityRelate();
        public readonly HashSet<int> LevelRewardsTaken = new HashSet<int>();
        /// <summary>Sign-in days claimed in a row (1 to the table's last day), and the game day of the last claim.</summary>
        public int SignInDays;
        public DateTime SignInDay;
        /// <summary>The panel the client showed last (PushNewUI).</summary>
        public string LastUI = string.Empty;

        // The current game day and what resets with it.
        public DateTime Day;
        public DayPveDataMap DayPve;
        public int OnlineSecondsToday;
        public readonly HashSet<int> OnlineRewardsTaken = new HashSet<int>();
        /// <summary>Today's daily missions by mission id; null until given out for the day.</summary>
        public Dictionary<int, SDailyMissionTrackInfo> DailyMissions;
        /// <summary>Logins since the server started.</summary>
        public int Logins;
        /// <summary>When the current connection logged in; its time counts as online today.</summary>
        public DateTime LoginTime;

        public Player(long id, string nickname, Tables tables, DateTime now)
        {
            m_Tables = tables;
            Id = id;
            Nickname = nickname;
            Dictionary<string, string> level = LevelRow();
            Energy = MaxEnergy;
            Coin = Table.Int(level, "RewardCoin");
            Gold = Table.Int(level, "RewardGold");
            PvpLeftNum = GameEnum.PVPAttackNum;
            BossLeftNum = Table.Int(VipRow(), "RaidbossNum");
            // The level gives one bag size; it serves the card, item and equipment bags alike.
            uint capacity = (uint)Table.Int(level, "CardMax");
            CardBag.bagID = GameEnum.BAG_CARD;
            CardBag.capacity = capacity;
            BankBag.bagID = GameEnum.BAG_BANK;
            BankBag.capacity = capacity;
            EquipmentBag.bagID = GameEnum.BAG_EQUIPMENT;
            EquipmentBag.capacity = capacity;

            CardArrayCardInfoMap firstTeam = new CardArrayCardInfoMap();
            foreach (Dictionary<string, string> card in tables["card.General"].Rows)
            {
                if (Table.Int(card, "evolve") != 0 || firstTeam.Count == START_CARDS)
                {
                    continue;
                }
                SCardArrayCardInfo position = new SCardArrayCardInfo();
                position.slot = AddCard(Table.Int(card, "Id"));
                position.isLeader = firstTeam.Count == 0;
                firstTeam[(uint)firstTeam.Count] = position;
            }
            for (uint team = 1; team <= TEAM_COUNT; team++)
            {
                Teams[team] = team == 1 ? firstTeam : new CardArrayCardInfoMap();
            }
            CardArrayCardInfoMap defence = new CardArrayCardInfoMap();
            foreach (KeyValuePair<uint, SCardArrayCardInfo> position in firstTeam)
            {
                SCardArrayCardInfo copy = new SCardArrayCardInfo();
                copy.slot = position.Value.slot;
                copy.isLeader = position.Value.isLeader;
                defence[position.Key] = copy;
            }
            Teams[(uint)GameEnum.DefTeamID] = defence;
            CheckDay(now);
        }

        public Dictionary<string, string> LevelRow()
        {
            return m_Tables["playerlevel.level"].Find("Id", Level);
        }

        public Dictionary<string, string> VipRow()
        {
            return m_Tables["VIP.NewVip"].Find("VipLevel", VipLevel);
        }

        public int MaxEnergy
        {
            get { return Table.Int(LevelRow(), "Energy"); }
        }

        /// <summary>Experience that completes the current level.</summary>
        public int NextExp
        {
            get { return Table.Int(LevelRow(), "Exp"); }
        }

        public int FriendMax
        {
            get { return Table.Int(LevelRow(), "FriendMax"); }
        }

        /// <summary>Seconds per point of energy: the minutes GameEnum.RecoveryOneHopeSecond less the VIP level's SecondsReply.</summary>
        public int EnergySeconds
        {
            get { return Math.Max(1, GameEnum.RecoveryOneHopeSecond - Table.Int(VipRow(), "SecondsReply")) * 60; }
        }

        /// <summary>Adds the energy that came back since the last look. Call it before spending energy.</summary>
        public void UpdateEnergy(DateTime now)
        {
            long time = Clock.Unix(now);
            int max = MaxEnergy;
            if (Energy >= max)
            {
                EnergyTime = time + EnergySeconds;
                return;
            }
            while (Energy < max && time >= EnergyTime)
            {
                Energy++;
                EnergyTime += EnergySeconds;
            }
        }

        /// <summary>Puts a card (level 1, its card.General skills) into the first free slot of the card bag.</summary>
        public int AddCard(int cardId)
        {
            int slot = 0;
            while (FindItem(CardBag, slot) != null)
            {
                slot++;
            }
            SItemInfo item = new SItemInfo();
            item.ID = cardId;
            item.slot = slot;
            item.count = 1;
            item.level = 1;
            Dictionary<string, string> card = m_Tables["card.General"].Find("Id", cardId);
            for (int i = 0; i <= 6; i++)
            {
                int skill = Table.Int(card, "Skill" + i);
                if (skill != 0)
                {
                    SItemSkillInfo learned = new SItemSkillInfo();
                    learned.skillID = skill;
                    item.skillInfoMap[skill] = learned;
                }
            }
            CardBag.iteminfos.Add(item);
            return slot;
        }

        public static SItemInfo FindItem(SBagInfo bag, int slot)
        {
            foreach (SItemInfo item in bag.iteminfos)
            {
                if (item.slot == slot)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>Starts a new game day when the date has changed: the daily counters reset.</summary>
        public void CheckDay(DateTime now)
        {
            if (Day == now.Date)
            {
                return;
            }
            if (LoginTime != default(DateTime))
            {
                LoginTime = now.Date;
            }
            Day = now.Date;
            DayPve = new DayPveDataMap();
            OnlineSecondsToday = 0;
            OnlineRewardsTaken.Clear();
            FriendEnergyGot = 0;
            DailyMissions = null;
            PveActivity.todayGetpointNumber = 0;
            ResetModeCounters();
        }

        /// <summary>Minutes online today, the current connection included.</summary>
        public int OnlineMinutes(DateTime now)
        {
            int seconds = OnlineSecondsToday;
            if (LoginTime != default(DateTime))
            {
                seconds += (int)(now - LoginTime).TotalSeconds;
            }
            return seconds / 60;
        }

        public void LogIn(DateTime now)
        {
            CheckDay(now);
            UpdateEnergy(now);
            LoginTime = now;
        }

        public void LogOut(DateTime now)
        {
            CheckDay(now);
            OnlineSecondsToday += (int)(now - LoginTime).TotalSeconds;
            LoginTime = default(DateTime);
            LastOnline = Clock.Unix(now);
        }
    }
}
