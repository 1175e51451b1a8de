using System.Collections.Generic;

namespace GameServer
{
    /// <summary>A player's friends and friend requests, the energy friends send each other, and the push switches.</summary>
    public partial class Player
    {
        /// <summary>How long energy a friend sent can be taken.</summary>
        public const long ENERGY_KEEP_SECONDS = 24 * 3600;

        public readonly List<Player> FriendList = new List<Player>();
        /// <summary>Players who asked to become this player's friend, oldest first.</summary>
        public readonly List<Player> Applicants = new List<Player>();
        /// <summary>Friend to the Unix time this player last sent them energy (once a game day).</summary>
        public readonly Dictionary<Player, long> EnergySent = new Dictionary<Player, long>();
        /// <summary>Friend to the Unix time they sent energy that this player has not taken yet.</summary>
        public readonly Dictionary<Player, long> EnergyWaiting = new Dictionary<Player, long>();
        /// <summary>Push notification switches, 1 on, at the indices Panel_PushNotification uses (3 to 5 and 7 to 9).</summary>
        public vectorInt PushSwitches = new vectorInt { 0, 0, 0, 1, 1, 1, 0, 1, 1, 1 };

        /// <summary>The leader card of the first team: the card friends see and borrow.</summary>
        public SItemInfo LeaderCard()
        {
            foreach (SCardArrayCardInfo position in Teams[1].Values)
            {
                if (position.isLeader)
                {
                    return FindItem(CardBag, position.slot) ?? new SItemInfo();
                }
            }
            return new SItemInfo();
        }

        /// <summary>Drops a friend, with the energy between the two, on this side.</summary>
        public void Unfriend(Player friend)
        {
            FriendList.Remove(friend);
            EnergySent.Remove(friend);
            EnergyWaiting.Remove(friend);
        }
    }
}
