using System;

namespace GameServer
{
    /// <summary>
    /// What one of a player's goods shops (the mystery shop, the arena, raid boss, lost island and
    /// guild shops) offers now: a position per offer with the shop table id and how many were bought,
    /// when the goods change by themselves, and the refreshes bought today.
    /// </summary>
    public class ShopStock
    {
        public readonly vectorShopItems Items = new vectorShopItems();
        /// <summary>Unix time the goods change by themselves.</summary>
        public long NextRefresh;
        public int RefreshesToday;
        public DateTime RefreshDay;
    }
}
