using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// A mine of the world: a private one (dug, EMineHoleType 0) works for its digger alone, a public
    /// one (1) for whoever took it last; a wild public mine belongs to nobody and is held by guards.
    /// It works from the moment cards stand in it until Ends, giving its fruit (CardTool.GetDevilID
    /// of its level and kind) at Speed an hour to its owner of the time.
    /// </summary>
    public class Mine
    {
        public long Id;
        public int Type;
        /// <summary>0 to 2, as EMineLevel.</summary>
        public int Level;
        /// <summary>What it gives, as EMineProduceType.</summary>
        public int Produce;
        public int Speed;
        /// <summary>When it is spent (Unix); 0 while a dug mine has no cards in it yet.</summary>
        public long Ends;
        /// <summary>When the current owner's cards began to work it (Unix).</summary>
        public long Since;
        /// <summary>Null for a wild mine.</summary>
        public Player Owner;
        /// <summary>The owner's cards in it, by bag slot.</summary>
        public readonly List<int> Cards = new List<int>();
        /// <summary>A wild mine's guards.</summary>
        public List<SItemInfo> Guards = new List<SItemInfo>();
        /// <summary>The nicknames of those who took it, in order.</summary>
        public readonly vectorString Owners = new vectorString();
        /// <summary>A guild member helping to hold a public mine with one card; null for none.</summary>
        public Player Assistant;
        public int AssistantSlot;
        /// <summary>The player looking at it after a search (or fighting for it), until ViewedUntil; others don't find it meanwhile.</summary>
        public Player Viewer;
        public long ViewedUntil;
        /// <summary>Until when a mine just taken can't be found by a search.</summary>
        public long ProtectedUntil;

        public int ItemId
        {
            get { return CardTool.GetDevilID(Level, Produce); }
        }

        public bool ViewedBy(Player player, long now)
        {
            return Viewer == player && ViewedUntil >= now;
        }

        /// <summary>What its current owner has won from it by the given time.</summary>
        public int Produced(long now)
        {
            return Since == 0 ? 0 : (int)(Speed * (Math.Min(now, Ends) - Since) / 3600);
        }
    }
}
