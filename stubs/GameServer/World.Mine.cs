using System.Collections.Generic;

namespace GameServer
{
    /// <summary>The mines of every player, and the wild ones.</summary>
    public partial class World
    {
        public readonly Dictionary<long, Mine> Mines = new Dictionary<long, Mine>();
        // Ids of at least five digits: MineSimpleInfoItem shows a mine by the last four.
        private long m_NextMineId = 10001;

        public Mine AddMine()
        {
            Mine mine = new Mine();
            mine.Id = m_NextMineId++;
            Mines[mine.Id] = mine;
            return mine;
        }
    }
}
