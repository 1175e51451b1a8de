using System.Collections.Generic;

namespace LogicModule
{
    /// <summary>
    /// One side of a battle: its agents on the field by id, the assistant (a friend's card that only
    /// uses its skill), the leader (the first card, or a wave's boss) and the health carried into
    /// the battle by monster id (monsters listed there start with that health).
    /// </summary>
    public class Team
    {
        public int teamId;

        public Dictionary<int, Agent> agents = new Dictionary<int, Agent>();

        public Agent assistantAgent;

        public int leaderId = -1;

        public Dictionary<int, long> startHp = new Dictionary<int, long>();

        public Team(int _teamId)
        {
            teamId = _teamId;
        }

        /// <summary>
        /// True when no agent on the field is alive; the assistant does not count.
        /// </summary>
        public bool IsDefeated
        {
            get
            {
                foreach (Agent ag in agents.Values)
                {
                    if (ag.IsAlive)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
