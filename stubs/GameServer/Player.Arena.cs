using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>The arena: cooldown, tries bought, opponents offered, the attack team, rank reward and battle reports.</summary>
    public partial class Player
    {
        /// <summary>Reports of each side a player keeps; older ones are dropped.</summary>
        public const int REPORTS_KEPT = 20;

        /// <summary>Unix time the next arena fight may start.</summary>
        public long PvpNextTime;
        /// <summary>Arena tries bought today.</summary>
        public int PvpBuys;
        /// <summary>The opponents offered last (RequestPvPOpponent, a revenge) and where the next offer begins.</summary>
        public readonly List<Player> ArenaOpponents = new List<Player>();
        public int ArenaOfferStart;
        /// <summary>The cards chosen for the next arena fight (SetPvPAttackCard).</summary>
        public readonly List<SItemInfo> ArenaAttackCards = new List<SItemInfo>();
        /// <summary>The rank reward gathered, in hundredths of arena money, and the unix time it was counted to.</summary>
        public long ArenaReward;
        public long ArenaRewardTime;

        public readonly List<BattleReport> AttackReports = new List<BattleReport>();
        public readonly List<BattleReport> DefenceReports = new List<BattleReport>();

        /// <summary>The arena team of defence (team GameEnum.DefTeamID) as others see it: its cards in position order and the leader's place among them.</summary>
        public SDefCardArrayInfo DefenceTeam()
        {
            SDefCardArrayInfo team = new SDefCardArrayInfo();
            List<uint> positions = new List<uint>(Teams[(uint)GameEnum.DefTeamID].Keys);
            positions.Sort();
            foreach (uint position in positions)
            {
                SCardArrayCardInfo place = Teams[(uint)GameEnum.DefTeamID][position];
                SItemInfo card = FindItem(CardBag, place.slot);
                if (card == null)
                {
                    continue;
                }
                if (place.isLeader)
                {
                    team.leaderSlot = team.iteminfos.Count;
                }
                team.iteminfos.Add(card);
            }
            return team;
        }

        /// <summary>The day's counters of the arena, the world boss and five-battle start again.</summary>
        private void ResetModeCounters()
        {
            PvpLeftNum = GameEnum.PVPAttackNum;
            PvpBuys = 0;
            BossLeftNum = Table.Int(VipRow(), "RaidbossNum");
            BossBuys = 0;
            EliteBoss = null;
            Fight5TodayScore = 0;
        }
    }
}
