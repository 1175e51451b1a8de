using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The world (raid) boss: one a day, from the game day's start to its end, the rows of
    /// Raid.RaidBoss in turn (its CardId is the boss's monster.Basic id, whose HP is the boss's
    /// health, shared by every player who attacks it). Each player's damage to each boss is kept.
    /// </summary>
    public partial class World
    {
        private SBossInfo m_WorldBoss;
        private SBossInfo m_NextWorldBoss;
        /// <summary>Damage by player, per boss (by its dbID).</summary>
        private readonly Dictionary<long, Dictionary<Player, long>> m_BossDamage = new Dictionary<long, Dictionary<Player, long>>();

        /// <summary>The boss of the game day of the given time, made at the day's first look.</summary>
        public SBossInfo WorldBoss(DateTime now)
        {
            if (m_WorldBoss == null || m_WorldBoss.endTime <= Clock.Unix(now))
            {
                if (m_WorldBoss != null)
                {
                    m_BossDamage.Remove(m_WorldBoss.dbID);
                }
                m_WorldBoss = m_NextWorldBoss != null && m_NextWorldBoss.startTime == Clock.Unix(now.Date) ? m_NextWorldBoss : RaidBoss(now.Date);
                m_NextWorldBoss = RaidBoss(now.Date.AddDays(1));
            }
            return m_WorldBoss;
        }

        /// <summary>The next day's boss (WorldBoss first).</summary>
        public SBossInfo NextWorldBoss(DateTime now)
        {
            WorldBoss(now);
            return m_NextWorldBoss;
        }

        /// <summary>Each player's damage to a boss; made on first use.</summary>
        public Dictionary<Player, long> BossDamage(long bossDbId)
        {
            Dictionary<Player, long> damage;
            if (!m_BossDamage.TryGetValue(bossDbId, out damage))
            {
                damage = new Dictionary<Player, long>();
                m_BossDamage[bossDbId] = damage;
            }
            return damage;
        }

        private SBossInfo RaidBoss(DateTime day)
        {
            Table bosses = Tables["Raid.RaidBoss"];
            Dictionary<string, string> row = bosses.Rows[(int)(Clock.Unix(day) / 86400 % bosses.Rows.Count)];
            SBossInfo boss = new SBossInfo();
            boss.dbID = NewGuildEventId();
            boss.bossID = Table.Int(row, "CardId");
            boss.bossType = new EBossType(eBossType.BossTypeRaid);
            boss.totalHP = Table.Int(Tables["monster.Basic"].Find("Id", boss.bossID), "HP");
            boss.leftHP = boss.totalHP;
            boss.startTime = Clock.Unix(day);
            boss.endTime = Clock.Unix(day.AddDays(1));
            return boss;
        }
    }
}
