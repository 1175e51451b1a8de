using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Guild myst, the guild-war event, over its own protocol (replies go through Myst, marked
    /// CommModule.PROTOCOL_GUILDMYST). Only its leaderboards are asked for: the guilds by power, and
    /// the players by the points they won in it, of which there are none, since no myst fight can be
    /// started (the client holds no sender for it).
    /// </summary>
    public partial class GameSession
    {
        private const int MYST_RANK_PAGE = 10;

        private void GuildMyst_GetRankList_Self(int Page)
        {
            Myst.On_GuildMyst_GetRankList_Self_succeed(new vectorGuildMyst_SelfRank());
        }

        /// <summary>A page (from 1) of the guilds, the strongest first.</summary>
        private void GuildMyst_GetRankList_Guild(int Page)
        {
            List<Guild> guilds = new List<Guild>(m_World.Guilds);
            guilds.Sort((a, b) => b.Power.CompareTo(a.Power));
            vectorGuildMyst_GuildRank ranks = new vectorGuildMyst_GuildRank();
            for (int i = (Page - 1) * MYST_RANK_PAGE; i >= 0 && i < guilds.Count && ranks.Count < MYST_RANK_PAGE; i++)
            {
                GuildMyst_GuildRank rank = new GuildMyst_GuildRank();
                rank.Rank = i + 1;
                rank.GuildName = guilds[i].Name;
                rank.Power = guilds[i].Power;
                ranks.Add(rank);
            }
            Myst.On_GuildMyst_GetRankList_Guild_succeed(ranks);
        }
    }
}
