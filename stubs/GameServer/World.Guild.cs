using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>The guilds of the server, in the order they were founded, and finding players.</summary>
    public partial class World
    {
        public readonly List<Guild> Guilds = new List<Guild>();
        private long m_NextGuildId = 1;
        private long m_NextGuildEventId = 1;

        /// <summary>An id for a boss a guild calls or an expedition it opens.</summary>
        public long NewGuildEventId()
        {
            return m_NextGuildEventId++;
        }

        public Player FindPlayer(string nickname)
        {
            foreach (Account account in m_Accounts.Values)
            {
                if (account.Player != null && string.Equals(account.Player.Nickname, nickname, StringComparison.OrdinalIgnoreCase))
                {
                    return account.Player;
                }
            }
            return null;
        }

        public Guild CreateGuild(string name, int badge)
        {
            Guild guild = new Guild(m_NextGuildId++, name, badge, Tables);
            Guilds.Add(guild);
            return guild;
        }

        public Guild FindGuild(long id)
        {
            return Guilds.Find(g => g.Id == id);
        }

        public Guild FindGuild(string name)
        {
            return Guilds.Find(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
