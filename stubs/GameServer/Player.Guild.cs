using System;

namespace GameServer
{
    /// <summary>A player's side of the guild: the guild, the job in it, dedication, the cards lent for hire, and today's liveness, events, boss attacks and expedition joins.</summary>
    public partial class Player
    {
        public Guild Guild;
        /// <summary>EGuildJobType value: 0 member up to Guild.JOB_LEADER.</summary>
        public int GuildJob;
        /// <summary>Dedication to spend (auction, guild shop), and all ever gained.</summary>
        public int GuildDedicate;
        public int GuildDedicateAll;
        /// <summary>Cards lent to the guild for hire, by card bag slot.</summary>
        public readonly MapHireCardInfo HireCards = new MapHireCardInfo();
        /// <summary>When the player was last online (Unix time); now while online.</summary>
        public long LastOnline;

        // Today's guild figures; they start anew with each game day.
        private DateTime m_GuildDay;
        private int m_GuildLiveness;
        private readonly mapIntInt m_GuildEventStatus = new mapIntInt();
        private readonly mapitemInfoSimple m_GuildBoxes = new mapitemInfoSimple();
        private int m_GuildBossAttacks;
        private int m_GuildBossResets;
        private int m_GuildExpeditionJoins;
        private int m_GuildExpeditionBuys;

        private void GuildToday()
        {
            if (m_GuildDay != Day)
            {
                m_GuildDay = Day;
                m_GuildLiveness = 0;
                m_GuildEventStatus.Clear();
                m_GuildBoxes.Clear();
                m_GuildBossAttacks = 0;
                m_GuildBossResets = 0;
                m_GuildExpeditionJoins = 0;
                m_GuildExpeditionBuys = 0;
            }
        }

        /// <summary>Liveness the player brought to the guild today.</summary>
        public int GuildDailyLiveness
        {
            get { GuildToday(); return m_GuildLiveness; }
        }

        public void AddGuildDailyLiveness(int liveness)
        {
            GuildToday();
            m_GuildLiveness += liveness;
        }

        /// <summary>Today's state of the guild's daily events, by Guild.GuildDailyEvent ID (1: its box taken).</summary>
        public mapIntInt GuildEventStatus
        {
            get { GuildToday(); return m_GuildEventStatus; }
        }

        /// <summary>Today's opened guild boxes not yet chosen from: box index to item to count.</summary>
        public mapitemInfoSimple GuildBoxes
        {
            get { GuildToday(); return m_GuildBoxes; }
        }

        /// <summary>Guild boss attacks made today, and the extra attacks bought today.</summary>
        public int GuildBossAttacks
        {
            get { GuildToday(); return m_GuildBossAttacks; }
            set { GuildToday(); m_GuildBossAttacks = value; }
        }

        public int GuildBossResets
        {
            get { GuildToday(); return m_GuildBossResets; }
            set { GuildToday(); m_GuildBossResets = value; }
        }

        /// <summary>Guild expeditions joined today, and the extra joins bought today.</summary>
        public int GuildExpeditionJoins
        {
            get { GuildToday(); return m_GuildExpeditionJoins; }
            set { GuildToday(); m_GuildExpeditionJoins = value; }
        }

        public int GuildExpeditionBuys
        {
            get { GuildToday(); return m_GuildExpeditionBuys; }
            set { GuildToday(); m_GuildExpeditionBuys = value; }
        }

        /// <summary>The fighting power of the first team, as the client works it out for its cards.</summary>
        public int MaxPower
        {
            get
            {
                vectorItemInfos cards = new vectorItemInfos();
                foreach (SCardArrayCardInfo position in Teams[1].Values)
                {
                    SItemInfo card = FindItem(CardBag, position.slot);
                    if (card != null)
                    {
                        cards.Add(card);
                    }
                }
                return CardTool.TeamPower(cards);
            }
        }

        public GuildMemberInfo GuildMember(DateTime now)
        {
            GuildMemberInfo info = new GuildMemberInfo();
            info.MemberId = Id;
            info.MemberName = Nickname;
            info.MemberLevel = (uint)Level;
            info.MemberJob = new EGuildJobType(GuildJob);
            info.MemberDedicate = (uint)GuildDedicate;
            info.MemberDedicateAll = (uint)GuildDedicateAll;
            info.MemberDailyLiveness = (uint)GuildDailyLiveness;
            info.MemberMaxPower = (uint)MaxPower;
            info.MemberLastOnlineTime = LoginTime != default(DateTime) ? Clock.Unix(now) : LastOnline;
            return info;
        }

        public GuildApplicantInfo GuildApplicant()
        {
            GuildApplicantInfo info = new GuildApplicantInfo();
            info.PlayerId = Id;
            info.PlayerName = Nickname;
            info.PlayerLevel = Level;
            return info;
        }
    }
}
