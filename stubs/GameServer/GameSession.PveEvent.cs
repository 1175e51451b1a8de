using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// The PvE event (World.PveEvent.cs): its maps and their stages, the points its stages give,
    /// its boards, and the gacha box that the points buy draws from (the activity shop).
    /// </summary>
    public partial class GameSession
    {
        private const int LINE_EVENT = 3;
        /// <summary>This server's rule: a won event stage gives this many points per point of its energy, twice as many from World.DoubleBegin.</summary>
        private const int EVENT_POINTS_PER_ENERGY = 20;
        /// <summary>requestMyPveActivityRank's type for today's board; the other (2) is the whole event's.</summary>
        private const int MY_RANK_TODAY = 1;
        /// <summary>This server's id of the event box, the activity shop's one item.</summary>
        private const int EVENT_BOX_ID = 1301;
        /// <summary>The Type of the box's limited prizes (shopCardBag.description), listed one by one.</summary>
        private const int EVENT_BOX_LIMITED = 1;
        private const int EVENT_DRAWS_MAX = 10;

        private static int Unix32(DateTime time)
        {
            return (int)Clock.Unix(time);
        }

        /// <summary>
        /// The event maps (the event line's areas of maplist.basic), each with the stars won on its
        /// stages: open while the event runs, coming before it opens; and the player's progress on them.
        /// </summary>
        private void SendEventMaps()
        {
            mapIntInt open = new mapIntInt();
            mapIntInt coming = new mapIntInt();
            foreach (Dictionary<string, string> area in m_World.Tables["maplist.basic"].Rows)
            {
                int id = Table.Int(area, "Id");
                if (Table.Int(area, "BaseMapID") != 0 || Table.Int(area, "MapTypeSub") != LINE_EVENT)
                {
                    continue;
                }
                if (m_World.EventRunning(m_Now))
                {
                    open[id] = EventStars(id);
                }
                else if (m_Now < m_World.EventStart)
                {
                    coming[id] = EventStars(id);
                }
            }
            Client.On_UpdateMapOpenInfo(open, coming);
            Client.On_UpdateMapLevelInfo(m_Player.EventProgress);
        }

        private int EventStars(int areaId)
        {
            int stars = 0;
            foreach (KeyValuePair<int, int> won in m_Player.MapStars)
            {
                if (Table.Int(Stage(won.Key), "BaseMapID") == areaId)
                {
                    stars += won.Value;
                }
            }
            return stars;
        }

        /// <summary>
        /// The client's rule (MapTool.IsUnlock_Map_SmallEvent) while the event runs: a map's first
        /// stage from its level and open condition, the others once the progress on the map reaches them.
        /// </summary>
        private bool EventStageOpen(Dictionary<string, string> stage)
        {
            int id = Table.Int(stage, "Id");
            int area = Table.Int(stage, "BaseMapID");
            if (!m_World.EventRunning(m_Now))
            {
                return false;
            }
            if (id == area + 1)
            {
                return m_Player.Level >= Table.Int(stage, "Levellimit")
                    && (Table.Int(stage, "Opentype") != OPEN_AFTER_STAGE || Passed(Table.Int(stage, "Openparamete")));
            }
            int progress;
            m_Player.EventProgress.TryGetValue(area, out progress);
            Dictionary<string, string> last = Stage(progress);
            return id <= progress || (last != null && id <= Table.Int(last, "NextMapId"));
        }

        /// <summary>An event stage won: the progress on its map, the maps' stars and the points (given with the drops).</summary>
        private void EventStageWon(int mapId, int areaId)
        {
            int progress;
            m_Player.EventProgress.TryGetValue(areaId, out progress);
            if (mapId > progress)
            {
                m_Player.EventProgress[areaId] = mapId;
            }
            SendEventMaps();
            Client.On_UpdatePveActivityPoint(m_Player.PveActivity);
        }

        /// <summary>An event stage's drop of the event money is its points (EVENT_POINTS_PER_ENERGY a point of its energy, doubled on the last day).</summary>
        private void EventPoints(Dictionary<string, string> stage, vectorRewardItems drops)
        {
            if (Table.Int(stage, "MapTypeSub") != LINE_EVENT)
            {
                return;
            }
            int points = Table.Int(stage, "Hope") * EVENT_POINTS_PER_ENERGY * (m_Now >= m_World.DoubleBegin ? 2 : 1);
            foreach (SRewardItem drop in drops)
            {
                if (drop.itemID == GameEnum.PveEventMoneyID)
                {
                    drop.count = points;
                }
            }
        }

        /// <summary>Today's or the whole event's board (ePvEEventRankType), ranks begin to before end (from 1): the client's pages of ten.</summary>
        private void RequestPveActivityLeaderboard(int type, ELeaderboardType leaderboardType, int begin, int end)
        {
            if (begin < 1 || end < begin)
            {
                Client.On_RequestPveActivityLeaderboardFailed(leaderboardType, Error(EServerErrorType.eLeaderboardError_Param));
                return;
            }
            bool today = type == (int)ePvEEventRankType.Today;
            List<Player> board = m_World.EventBoard(today, m_Now);
            vectorPvPLeaderBoardInfos rows = new vectorPvPLeaderBoardInfos();
            for (int rank = begin; rank < end && rank <= board.Count; rank++)
            {
                Player player = board[rank - 1];
                rows.Add(BoardRow(rank, player.Nickname, player.Level, World.EventScore(player, today, m_Now)));
            }
            Client.On_RequestPveActivityLeaderboardOK(leaderboardType, rows);
        }

        /// <summary>The player's place on today's board or the whole event's; 0 with no points won there.</summary>
        private void requestMyPveActivityRank(int type)
        {
            bool today = type == MY_RANK_TODAY;
            int rank = m_World.EventBoard(today, m_Now).IndexOf(m_Player) + 1;
            Client.On_requestMyPveActivityRankResult(today ? (int)EActivityRankType.Personal : (int)EActivityRankType.Guild, rank);
        }

        /// <summary>The activity shop: the box, and its draw while the points can be spent.</summary>
        private void EventShopInfo()
        {
            SendEventBox();
            vectorShopItemInfos items = new vectorShopItemInfos();
            if (EventPointsSpendable())
            {
                SShopItemInfo box = new SShopItemInfo();
                box.ID = EVENT_BOX_ID;
                box.type = (int)ShopItemTypes.SI_PVE_EVENT_CARD_BOX;
                box.price = GameEnum.BaseSummonPrice;
                items.Add(box);
            }
            Client.On_SendShopRareitemTrackInfo(false, items);
        }

        private bool EventPointsSpendable()
        {
            return m_Now >= m_World.EventStart && m_Now < m_World.PointEnd;
        }

        /// <summary>The box: its limited prizes one by one, how many of the others are left, and all it held.</summary>
        private void SendEventBox()
        {
            Dictionary<int, int> left = m_Player.EventBox();
            GachaInfoMap limited = new GachaInfoMap();
            int others = 0;
            int total = 0;
            foreach (Dictionary<string, string> row in m_Player.EventBoxRows())
            {
                int id = Table.Int(row, "Id");
                total += Table.Int(row, "PropNum");
                if (Table.Int(row, "Type") != EVENT_BOX_LIMITED)
                {
                    others += left.GetValueOrDefault(id);
                    continue;
                }
                SGachaInfo prize = new SGachaInfo();
                prize.itemID = Table.Int(row, "PropId");
                prize.leftCount = left.GetValueOrDefault(id);
                prize.MaxCount = Table.Int(row, "PropNum");
                limited[id] = prize;
            }
            Client.On_UpdateBoxGachaInfo(limited, others, total, m_Player.PveActivity.leftpointNumber, m_Player.EventBoxNumber);
        }

        /// <summary>
        /// Draws from the box at GameEnum.BaseSummonPrice points a draw: one (count 0), or as many as
        /// the points pay for, up to count (at most EVENT_DRAWS_MAX) and what is left. Each draw takes
        /// one of the prizes left at random and gives it.
        /// </summary>
        private void DrawEventBox(SBuyItemInfo buyInfo, int count)
        {
            Dictionary<int, int> left = m_Player.EventBox();
            int price = GameEnum.BaseSummonPrice;
            int inBox = left.Values.Sum();
            int draws = Math.Min(Math.Min(count == 0 ? 1 : Math.Min(count, EVENT_DRAWS_MAX), inBox), m_Player.PveActivity.leftpointNumber / price);
            int error = !EventPointsSpendable() ? EServerErrorType.ePveActivity_PointUseTimeEnd
                : inBox == 0 ? EServerErrorType.eItemError_NoExist
                : draws == 0 ? EServerErrorType.eGS_LessPveActivity
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_BuyItemResult(Error(error));
                return;
            }
            List<int> pool = new List<int>();
            foreach (KeyValuePair<int, int> prize in left)
            {
                pool.AddRange(Enumerable.Repeat(prize.Key, prize.Value));
            }
            List<int> taken = new List<int>();
            List<int[]> items = new List<int[]>();
            VecItemInfoSimple drawn = new VecItemInfoSimple();
            for (int i = 0; i < draws; i++)
            {
                int k = Random.Shared.Next(pool.Count);
                taken.Add(pool[k]);
                pool.RemoveAt(k);
                itemInfoSimple item = new itemInfoSimple();
                item.itemID = Table.Int(m_World.Tables["shopCardBag.description"].Find("Id", taken[i]), "PropId");
                item.Count = 1;
                drawn.Add(item);
                items.Add(new int[] { item.itemID, item.Count });
            }
            if (!GiveAll(items.ToArray()))
            {
                Client.On_BuyItemResult(Error(EServerErrorType.eItemError_CardBagFull));
                return;
            }
            foreach (int id in taken)
            {
                left[id]--;
            }
            m_Player.PveActivity.leftpointNumber -= draws * price;
            SendChanges();
            Client.On_UpdatePveActivityPoint(m_Player.PveActivity);
            SendEventBox();
            Client.On_BuyItemSuccAck(0, buyInfo, drawn);
            AfterSummon();
        }

        /// <summary>A new box, once the limited prizes of this one are drawn.</summary>
        private void changeGachaBoxReq()
        {
            int limitedLeft = 0;
            foreach (Dictionary<string, string> row in m_Player.EventBoxRows())
            {
                if (Table.Int(row, "Type") == EVENT_BOX_LIMITED)
                {
                    limitedLeft += m_Player.EventBox().GetValueOrDefault(Table.Int(row, "Id"));
                }
            }
            int error = !EventPointsSpendable() ? EServerErrorType.ePveActivity_PointUseTimeEnd
                : limitedLeft > 0 ? EServerErrorType.eActivity_NotFinishend
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.NewEventBox();
            }
            SendEventBox();
            Client.On_changeGachaAck(m_Player.EventBoxNumber, error);
        }
    }
}
