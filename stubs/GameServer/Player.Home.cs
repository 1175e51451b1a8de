using System;

namespace GameServer
{
    /// <summary>
    /// The player's daily purchases (energy and touchstone exchanges, counted per game day) and skill
    /// points. Skill points are this server's rule, the game's tables name none: a new character has
    /// none, one comes every SKILL_POINT_SECONDS up to SKILL_POINT_MAX.
    /// </summary>
    public partial class Player
    {
        public const int SKILL_POINT_MAX = 10;
        public const int SKILL_POINT_SECONDS = 600;

        private DateTime m_BuyDay;
        private int m_HopeBought;
        private int m_CoinBought;
        /// <summary>Unix time the next skill point comes; 0 before the first look.</summary>
        public long SkillPointTime;

        /// <summary>Energy purchases made today.</summary>
        public int HopeBought
        {
            get { ResetBuys(); return m_HopeBought; }
            set { ResetBuys(); m_HopeBought = value; }
        }

        /// <summary>Touchstone exchanges made today.</summary>
        public int CoinBought
        {
            get { ResetBuys(); return m_CoinBought; }
            set { ResetBuys(); m_CoinBought = value; }
        }

        private void ResetBuys()
        {
            if (m_BuyDay != Day)
            {
                m_BuyDay = Day;
                m_HopeBought = 0;
                m_CoinBought = 0;
            }
        }

        /// <summary>Adds the skill points that came back since the last look.</summary>
        public void UpdateSkillPoints(DateTime now)
        {
            long time = Clock.Unix(now);
            if (SkillPoint >= SKILL_POINT_MAX || SkillPointTime == 0)
            {
                SkillPointTime = time + SKILL_POINT_SECONDS;
                return;
            }
            while (SkillPoint < SKILL_POINT_MAX && time >= SkillPointTime)
            {
                SkillPoint++;
                SkillPointTime += SKILL_POINT_SECONDS;
            }
        }
    }
}
