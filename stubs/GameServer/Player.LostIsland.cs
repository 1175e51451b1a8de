using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The lost island: the stage reached, the cleared stage whose reward waits, the stage's enemies
    /// (they stay dead between fights) and the team sent in; a card of the player's that falls there
    /// carries property 14, the time it is dead until.
    /// </summary>
    public partial class Player
    {
        /// <summary>SItemInfo.property id of the time (Unix) a card is dead on the island until.</summary>
        public const byte ATTR_ISLAND_DEAD = 14;

        /// <summary>The stage to fight (maplist.basic); past the last one the island is cleared.</summary>
        public int IslandLevel = GameEnum.LostIsLandMapID + 1;
        /// <summary>The cleared stage whose reward is not taken yet; 0 for none.</summary>
        public int IslandReward;
        /// <summary>The current stage's enemy cards; null until the stage is opened (CreateIslandGame).</summary>
        public List<SItemInfo> IslandEnemies;
        /// <summary>The bag slots of the team SetIslandAttackCard sent.</summary>
        public readonly List<int> IslandTeam = new List<int>();
        /// <summary>The guild member's card hired beside that team for its next fight; null for none.</summary>
        public SItemInfo IslandHire;
        public int IslandResetsToday;
        public int IslandRevivesToday;
        public System.DateTime IslandDay;

        /// <summary>Starts the day's reset and revive counts anew on a new game day.</summary>
        public void CheckIslandDay()
        {
            if (IslandDay != Day)
            {
                IslandDay = Day;
                IslandResetsToday = 0;
                IslandRevivesToday = 0;
            }
        }

        /// <summary>Whether a card (or enemy) is dead on the island at the given time.</summary>
        public static bool IslandDead(SItemInfo card, long now)
        {
            return Property(card, ATTR_ISLAND_DEAD) > now;
        }

        public static void RemoveProperty(SItemInfo item, byte id)
        {
            foreach (SItemAttributeInfo attribute in item.property)
            {
                if (attribute.attrID == id)
                {
                    item.property.Remove(attribute);
                    return;
                }
            }
        }
    }
}
