using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>A player's shops, purchases and events.</summary>
    public partial class Player
    {
        /// <summary>Free card bag id to the unix time of its last free draw.</summary>
        public readonly Dictionary<int, long> FreeDrawTimes = new Dictionary<int, long>();
        /// <summary>Free draws taken on FreeDrawDay.</summary>
        public int FreeDraws;
        public DateTime FreeDrawDay;

        /// <summary>Goods shops by their table name (shop.VIP, shop.PVP, ...).</summary>
        public readonly Dictionary<string, ShopStock> Shops = new Dictionary<string, ShopStock>();

        /// <summary>Gold bought with real money, all told.</summary>
        public int ChargedGold;

        /// <summary>The unix time the new-player week began (the first login); 0 before.</summary>
        public long SevenDaysStart;
        /// <summary>What was taken of the new-player week, by day.</summary>
        public readonly MapEachDayData SevenDays = new MapEachDayData();

        /// <summary>Activity rewards taken, by activity type.</summary>
        public readonly ActivityRecMap ActivityRecords = new ActivityRecMap();
        /// <summary>Event shop goods bought, by event shop id.</summary>
        public readonly Dictionary<int, int> EventShopBought = new Dictionary<int, int>();
        /// <summary>Function month card gifts taken on MonthCardDay: item id to count.</summary>
        public readonly mapIntInt MonthCardTaken = new mapIntInt();
        public DateTime MonthCardDay;
        /// <summary>Unix time the function month card runs out; 0 while the player has none.</summary>
        public long FunctionMonthCardEnd;
    }
}
