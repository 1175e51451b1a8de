namespace GameServer
{
    /// <summary>
    /// Mines, besides Player.cs's lists: the attacks left today (MineMoney), the mine being
    /// attacked, and the mines done or lost whose fruit waits (Mines). A card working a mine
    /// carries flag bit 2.
    /// </summary>
    public partial class Player
    {
        /// <summary>SItemInfo.flag bit of a card working a mine.</summary>
        public const int FLAG_MINE = 2;

        /// <summary>The game day MineMoney counts for.</summary>
        public System.DateTime MineDay;
        /// <summary>The mine attackMine chose, until its fight ends or is given up.</summary>
        public Mine MineAttack;
    }
}
