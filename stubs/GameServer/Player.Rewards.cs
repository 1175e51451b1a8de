using System.Collections.Generic;

namespace GameServer
{
    /// <summary>What a player is given, and the achievements it has reached.</summary>
    public partial class Player
    {
        // Item ids that stand for money rather than for a thing in a bag.
        public const int ITEM_COIN = 99999;
        public const int ITEM_GOLD = 100000;
        public const int ITEM_BOSS_MONEY = 100002;
        public const int ITEM_ISLAND_MONEY = 100003;
        public const int ITEM_ARENA_MONEY = 100004;

        /// <summary>Achievements reached, to whether their reward was taken.</summary>
        public readonly Dictionary<int, bool> Achievements = new Dictionary<int, bool>();

        /// <summary>
        /// Gives count of an item: the boss, island and arena money to their counts, anything else as
        /// PutItem puts it. False, and nothing given, when its bag has no room.
        /// </summary>
        public bool GiveItem(int id, int count)
        {
            if (id == GameEnum.PveEventMoneyID)
            {
                GainEventPoints(count);
                return true;
            }
            switch (id)
            {
                case ITEM_BOSS_MONEY: EnergyStone += count; return true;
                case ITEM_ISLAND_MONEY: Honor += count; return true;
                case ITEM_ARENA_MONEY: PvpMoney += count; return true;
            }
            if (!HasRoomFor(id, count))
            {
                return false;
            }
            PutItem(id, count);
            return true;
        }

        /// <summary>Whether count of the item can be given (money always can).</summary>
        public bool HasRoomFor(int id, int count)
        {
            return id == ITEM_BOSS_MONEY || id == ITEM_ISLAND_MONEY || id == ITEM_ARENA_MONEY || HasRoom(id, count);
        }
    }
}
