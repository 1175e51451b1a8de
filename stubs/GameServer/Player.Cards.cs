using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The player's items as the game keeps them. Where an item goes follows its Props.General
    /// ItemType: cards (1) one to a slot and card shards (16) stacked in the card bag, equipment (12)
    /// one to a slot and its shards (13) stacked in the equipment bag, coins and gold into the purse,
    /// anything else stacked in the bank bag. A card's record is its SItemInfo: level, EXP (property 5),
    /// the devil fruit gains (properties 1 to 4, in hundredths), its skills by first-level id and its
    /// worn equipment by part. Every changed bag slot is noted in Changed until the session sends it.
    /// </summary>
    public partial class Player
    {
        public const int ITEM_CARD = 1;
        public const int ITEM_EQUIPMENT = 12;
        public const int ITEM_EQUIPMENT_SHARD = 13;
        public const int ITEM_CARD_SHARD = 16;
        public const int ITEM_EXP = 22;
        /// <summary>SItemInfo.property id of a card's EXP within its level.</summary>
        public const byte ATTR_EXP = 5;

        /// <summary>Bag slots changed since the session last told the client.</summary>
        public readonly List<KeyValuePair<SBagInfo, int>> Changed = new List<KeyValuePair<SBagInfo, int>>();
        /// <summary>Souls offered for sale after level-ups, by level: the gold each sells for.</summary>
        public readonly Dictionary<int, int> SoulOffers = new Dictionary<int, int>();
        public readonly HashSet<int> SoulsSold = new HashSet<int>();

        /// <summary>
        /// Gives a new character the items of $GAME_START_ITEMS ("id:count,id:count", coins, gold and
        /// the other moneys by their item ids), a starting bag for trying things out; none when it is unset.
        /// </summary>
        public void GiveStartItems()
        {
            string items = Environment.GetEnvironmentVariable("GAME_START_ITEMS");
            foreach (string pair in (items ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = pair.Split(':');
                int id, count;
                if (idCount.Length == 2 && int.TryParse(idCount[0], out id) && int.TryParse(idCount[1], out count))
                {
                    GiveItem(id, count);
                }
            }
            Changed.Clear();
        }

        public Dictionary<string, string> ItemRow(int id)
        {
            return m_Tables["Props.General"].Find("Id", id);
        }

        public int ItemType(int id)
        {
            return Table.Int(ItemRow(id), "ItemType");
        }

        public SBagInfo BagOf(int itemId)
        {
            switch (ItemType(itemId))
            {
                case ITEM_CARD:
                case ITEM_CARD_SHARD:
                    return CardBag;
                case ITEM_EQUIPMENT:
                case ITEM_EQUIPMENT_SHARD:
                    return EquipmentBag;
            }
            return BankBag;
        }

        /// <summary>The bag of a bag id; null for none of the three.</summary>
        public SBagInfo Bag(int bagId)
        {
            return bagId == CardBag.bagID ? CardBag : bagId == EquipmentBag.bagID ? EquipmentBag : bagId == BankBag.bagID ? BankBag : null;
        }

        public void Touch(SBagInfo bag, int slot)
        {
            Changed.Add(new KeyValuePair<SBagInfo, int>(bag, slot));
        }

        /// <summary>The first empty slot of the bag; -1 when it is full.</summary>
        public static int EmptySlot(SBagInfo bag)
        {
            for (int slot = 0; slot < bag.capacity; slot++)
            {
                if (FindItem(bag, slot) == null)
                {
                    return slot;
                }
            }
            return -1;
        }

        private static bool Stacks(int itemType)
        {
            return itemType != ITEM_CARD && itemType != ITEM_EQUIPMENT;
        }

        private static SItemInfo FindStack(SBagInfo bag, int id)
        {
            foreach (SItemInfo item in bag.iteminfos)
            {
                if (item.ID == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>Whether the bag the item goes to has room for count of it.</summary>
        public bool HasRoom(int id, int count)
        {
            if (id == ITEM_COIN || id == ITEM_GOLD)
            {
                return true;
            }
            SBagInfo bag = BagOf(id);
            int needed = Stacks(ItemType(id)) ? (FindStack(bag, id) != null ? 0 : 1) : count;
            return bag.capacity - bag.iteminfos.Count >= needed;
        }

        /// <summary>Gives count of an item (see the class). Returns the slot of the last piece put in, or -1.</summary>
        public int PutItem(int id, int count)
        {
            if (id == ITEM_COIN)
            {
                Coin += count;
                return -1;
            }
            if (id == ITEM_GOLD)
            {
                Gold += count;
                return -1;
            }
            int type = ItemType(id);
            SBagInfo bag = BagOf(id);
            int slot = -1;
            if (Stacks(type))
            {
                SItemInfo stack = FindStack(bag, id);
                if (stack == null)
                {
                    stack = NewItem(bag, id);
                }
                stack.count += count;
                Touch(bag, stack.slot);
                return stack.slot;
            }
            for (int i = 0; i < count; i++)
            {
                slot = type == ITEM_CARD ? AddCard(id) : NewItem(bag, id).slot;
                if (type != ITEM_CARD)
                {
                    FindItem(bag, slot).count = 1;
                }
                Touch(bag, slot);
            }
            return slot;
        }

        private static SItemInfo NewItem(SBagInfo bag, int id)
        {
            SItemInfo item = new SItemInfo();
            item.ID = id;
            item.slot = EmptySlot(bag);
            item.level = 1;
            bag.iteminfos.Add(item);
            return item;
        }

        /// <summary>How many of an item the player holds, in its bag or purse.</summary>
        public int Held(int id)
        {
            if (id == ITEM_COIN)
            {
                return Coin;
            }
            if (id == ITEM_GOLD)
            {
                return Gold;
            }
            int held = 0;
            foreach (SItemInfo item in BagOf(id).iteminfos)
            {
                if (item.ID == id)
                {
                    held += item.count;
                }
            }
            return held;
        }

        /// <summary>Takes count of an item, stacks first and cards in no team; false (and nothing taken) when the player holds too few.</summary>
        public bool TakeItem(int id, int count)
        {
            if (count <= 0)
            {
                return true;
            }
            if (id == ITEM_COIN || id == ITEM_GOLD)
            {
                if (Held(id) < count)
                {
                    return false;
                }
                PutItem(id, -count);
                return true;
            }
            SBagInfo bag = BagOf(id);
            int free = 0;
            foreach (SItemInfo item in bag.iteminfos)
            {
                if (item.ID == id && !(bag == CardBag && InTeam(item.slot)))
                {
                    free += item.count;
                }
            }
            if (free < count)
            {
                return false;
            }
            foreach (SItemInfo item in bag.iteminfos.ToArray())
            {
                if (item.ID != id || count == 0 || (bag == CardBag && InTeam(item.slot)))
                {
                    continue;
                }
                int taken = Math.Min(item.count, count);
                TakeFromSlot(bag, item.slot, taken);
                count -= taken;
            }
            return true;
        }

        /// <summary>Takes count from the stack in a slot; the slot empties when none is left.</summary>
        public void TakeFromSlot(SBagInfo bag, int slot, int count)
        {
            SItemInfo item = FindItem(bag, slot);
            item.count -= count;
            if (item.count <= 0)
            {
                bag.iteminfos.Remove(item);
            }
            Touch(bag, slot);
        }

        /// <summary>Whether the card in a card bag slot stands in any team.</summary>
        public bool InTeam(int slot)
        {
            foreach (CardArrayCardInfoMap team in Teams.Values)
            {
                foreach (SCardArrayCardInfo position in team.Values)
                {
                    if (position.slot == slot)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>A whole card (not a shard) in a card bag slot; null if there is none.</summary>
        public SItemInfo FindCard(int slot)
        {
            SItemInfo card = FindItem(CardBag, slot);
            return card != null && ItemType(card.ID) != ITEM_CARD_SHARD ? card : null;
        }

        public Dictionary<string, string> CardRow(int cardId)
        {
            return m_Tables["card.General"].Find("Id", cardId);
        }

        /// <summary>A card property (EXP, devil fruit gains); 0 when it has none.</summary>
        public static int Property(SItemInfo item, byte id)
        {
            foreach (SItemAttributeInfo attribute in item.property)
            {
                if (attribute.attrID == id)
                {
                    return (int)attribute.attrVal;
                }
            }
            return 0;
        }

        public static void SetProperty(SItemInfo item, byte id, int value)
        {
            foreach (SItemAttributeInfo attribute in item.property)
            {
                if (attribute.attrID == id)
                {
                    attribute.attrVal = (uint)value;
                    return;
                }
            }
            SItemAttributeInfo added = new SItemAttributeInfo();
            added.attrID = id;
            added.attrVal = (uint)value;
            item.property.Add(added);
        }

        /// <summary>EXP a card needs to pass its level (cardlevel.basic); 0 past the table.</summary>
        public int CardNeedExp(int level)
        {
            return Table.Int(m_Tables["cardlevel.basic"].Find("Level", level), "Exp");
        }

        /// <summary>
        /// Adds EXP to a card; it levels up while its EXP fills the level, up to the player's level,
        /// where the EXP stops short of the next level. Returns the EXP taken in.
        /// </summary>
        public int AddCardExp(SItemInfo card, int exp)
        {
            int before = TotalCardExp(card);
            int total = Property(card, ATTR_EXP) + exp;
            while (card.level < Level && CardNeedExp(card.level) > 0 && total >= CardNeedExp(card.level))
            {
                total -= CardNeedExp(card.level);
                card.level++;
            }
            if (card.level >= Level)
            {
                total = Math.Min(total, Math.Max(0, CardNeedExp(card.level) - 1));
            }
            SetProperty(card, ATTR_EXP, total);
            Touch(CardBag, card.slot);
            return TotalCardExp(card) - before;
        }

        private int TotalCardExp(SItemInfo card)
        {
            int total = Property(card, ATTR_EXP);
            for (int level = 1; level < card.level; level++)
            {
                total += CardNeedExp(level);
            }
            return total;
        }
    }
}
