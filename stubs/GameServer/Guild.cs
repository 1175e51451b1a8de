using System;
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// A guild: its properties, members (players, each with a job in Player.GuildJob), applicants and
    /// history. Its level row (Guild.Level) gives the member cap and the liveness that the next level
    /// costs (NeedExp, -1 at the top level).
    /// </summary>
    public class Guild
    {
        public const int JOB_MEMBER = 0;
        public const int JOB_OFFICER = 2;
        public const int JOB_LEADER = 3;

        public readonly long Id;
        public string Name;
        public int Badge;
        public int Level = 1;
        /// <summary>Liveness gathered (the guild's experience), spent on levels.</summary>
        public int Liveness;
        public string Description = string.Empty;
        public readonly List<Player> Members = new List<Player>();
        public readonly List<Player> Applicants = new List<Player>();
        /// <summary>The history, oldest first; no two entries share a time, since pages are asked for by time.</summary>
        public readonly List<GuildDynamicInfo> History = new List<GuildDynamicInfo>();
        public readonly GuildFurnaceInfo Furnace = new GuildFurnaceInfo();
        /// <summary>The guild's expeditions by task id, open ones (timeout 0) and under way or done.</summary>
        public readonly MapGuildExpeditionTask Expeditions = new MapGuildExpeditionTask();
        /// <summary>The guild's fights on its PvE stages by stage id, and the damage each member did on each.</summary>
        public readonly Dictionary<int, GuildPveProgress> Pve = new Dictionary<int, GuildPveProgress>();
        public readonly Dictionary<int, Dictionary<Player, long>> PveDamage = new Dictionary<int, Dictionary<Player, long>>();
        /// <summary>The health left to each monster of a guild PvE stage, by stage id and monster id (none: all at full health).</summary>
        public readonly Dictionary<int, mapInt64Int64> PveHealth = new Dictionary<int, mapInt64Int64>();
        /// <summary>The guild boss the leader called, until its endTime; null for none.</summary>
        public SBossInfo Boss;
        /// <summary>The damage each member did to the current boss.</summary>
        public readonly Dictionary<Player, long> BossDamage = new Dictionary<Player, long>();
        /// <summary>The lots of the guild's auction, and who holds the highest bid on each (by lot id).</summary>
        public readonly List<GuildAuctionItem> Auction = new List<GuildAuctionItem>();
        public readonly Dictionary<long, Player> AuctionBidders = new Dictionary<long, Player>();

        private readonly Tables m_Tables;

        public Guild(long id, string name, int badge, Tables tables)
        {
            Id = id;
            Name = name;
            Badge = badge;
            m_Tables = tables;
        }

        public Dictionary<string, string> LevelRow()
        {
            return m_Tables["Guild.Level"].Find("Level", Level);
        }

        public int MaxMembers
        {
            get { return Table.Int(LevelRow(), "Member"); }
        }

        public bool IsFull
        {
            get { return Members.Count >= MaxMembers; }
        }

        public int Power
        {
            get
            {
                int power = 0;
                foreach (Player member in Members)
                {
                    power += member.MaxPower;
                }
                return power;
            }
        }

        public Player Find(List<Player> players, long id)
        {
            return players.Find(p => p.Id == id);
        }

        public GuildProperty Property()
        {
            GuildProperty property = new GuildProperty();
            property.GuildId = Id;
            property.GuildName = Name;
            property.GuildBadge = Badge;
            property.GuildLevel = Level;
            property.GuildLiveness = (uint)Liveness;
            property.GuildDescription = Description;
            return property;
        }

        public GuildInfo Info()
        {
            GuildInfo info = new GuildInfo();
            info.GuildId = Id;
            info.GuildName = Name;
            info.GuildBadge = Badge;
            info.GuildLevel = Level;
            info.GuildMumberCount = Members.Count;
            info.GuildPower = Power;
            info.GuildDescription = Description;
            return info;
        }

        public vectorGuildMemberInfos MemberInfos(DateTime now)
        {
            vectorGuildMemberInfos infos = new vectorGuildMemberInfos();
            foreach (Player member in Members)
            {
                infos.Add(member.GuildMember(now));
            }
            return infos;
        }

        public vectorGuildApplicantInfos ApplicantInfos()
        {
            vectorGuildApplicantInfos infos = new vectorGuildApplicantInfos();
            foreach (Player applicant in Applicants)
            {
                infos.Add(applicant.GuildApplicant());
            }
            return infos;
        }

        /// <summary>
        /// Adds a history entry: its "type" picks the text that Panel_GuildHistory shows, the other
        /// keys fill it (who, object, jobIndex, money, gold, getSelf, getGuild, level, ...).
        /// </summary>
        public void Record(DateTime now, int type, params object[] keysAndValues)
        {
            JsonData json = new JsonData();
            json["type"] = type;
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                object value = keysAndValues[i + 1];
                json[(string)keysAndValues[i]] = value is int ? new JsonData((int)value) : new JsonData(value.ToString());
            }
            GuildDynamicInfo entry = new GuildDynamicInfo();
            entry.Time = Clock.Unix(now);
            if (History.Count > 0 && entry.Time <= History[History.Count - 1].Time)
            {
                entry.Time = History[History.Count - 1].Time + 1;
            }
            entry.JsonData = json.ToJson();
            History.Add(entry);
        }
    }
}
