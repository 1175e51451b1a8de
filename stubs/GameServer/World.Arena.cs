using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The arena ladder: every fighter in rank order (the first is rank 1). It starts with the
    /// server's own fighters, ARENA_GUARDS of them built plainly from the tables (a name of
    /// names.Sheet1, the first unevolved cards of card.General; the higher the rank the higher the
    /// level and the more cards), and a player joins at the bottom on entering the arena. Battle
    /// reports get their ids here.
    /// </summary>
    public partial class World
    {
        public const int ARENA_GUARDS = 10;

        private List<Player> m_Ladder;
        private long m_NextReportId = 1;

        /// <summary>Fighters in rank order; the guards are made on first use.</summary>
        public List<Player> Ladder
        {
            get
            {
                if (m_Ladder == null)
                {
                    m_Ladder = new List<Player>();
                    for (int rank = 1; rank <= ARENA_GUARDS; rank++)
                    {
                        m_Ladder.Add(ArenaGuard(rank));
                    }
                    SetRanks();
                }
                return m_Ladder;
            }
        }

        /// <summary>Puts a player at the bottom of the ladder if not on it yet.</summary>
        public void JoinArena(Player player)
        {
            if (!Ladder.Contains(player))
            {
                Ladder.Add(player);
                player.PvpRank = Ladder.Count;
            }
        }

        /// <summary>The winner takes the loser's better rank, the loser the winner's.</summary>
        public void SwapRanks(Player a, Player b)
        {
            int ia = Ladder.IndexOf(a);
            int ib = Ladder.IndexOf(b);
            m_Ladder[ia] = b;
            m_Ladder[ib] = a;
            SetRanks();
        }

        /// <summary>A fighter of the ladder by nickname; null if none.</summary>
        public Player FindFighter(string nickname)
        {
            return Ladder.Find(p => string.Equals(p.Nickname, nickname, StringComparison.OrdinalIgnoreCase));
        }

        public long NewReportId()
        {
            return m_NextReportId++;
        }

        private void SetRanks()
        {
            for (int i = 0; i < m_Ladder.Count; i++)
            {
                m_Ladder[i].PvpRank = i + 1;
            }
        }

        /// <summary>
        /// The guard of a rank: level 1 at the bottom and two more a rank up; one card at the
        /// bottom and one more every four ranks up, at most Player.START_CARDS; its cards at its level.
        /// </summary>
        private Player ArenaGuard(int rank)
        {
            Table names = Tables["names.Sheet1"];
            int n = rank - 1;
            string nickname = names.Rows[n % names.Rows.Count]["First"] + " " + names.Rows[n / names.Rows.Count % names.Rows.Count]["Last"];
            Player guard = new Player(m_NextPlayerId++, nickname, Tables, DateTime.UtcNow);
            int step = ARENA_GUARDS - rank;
            guard.Level = 1 + 2 * step;
            int cards = Math.Min(Player.START_CARDS, 1 + step / 4);
            CardArrayCardInfoMap defence = guard.Teams[(uint)GameEnum.DefTeamID];
            for (uint position = (uint)cards; position < Player.START_CARDS; position++)
            {
                defence.Remove(position);
            }
            foreach (SItemInfo card in guard.CardBag.iteminfos)
            {
                card.level = guard.Level;
            }
            return guard;
        }
    }
}
