using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// PvE: the story stages (maplist.basic) of the normal, hard and nightmare lines: starting a stage,
    /// its end, stars, the stages' day counts and the PvE event.
    /// </summary>
    public partial class GameSession
    {
        private const int LINE_NORMAL = 1;
        private const int LINE_HARD = 2;
        private const int LINE_NIGHTMARE = 6;
        /// <summary>A hard (nightmare) stage's id is its normal (hard) stage's id plus this.</summary>
        private const int LINE_STEP = 10000;
        private const int OPEN_AFTER_STAGE = 2;
        /// <summary>This server's rule: a won stage gives the player this much experience per point of its energy.</summary>
        private const int EXP_PER_ENERGY = 10;
        private const int SWEEP_TIMES = 10;
        /// <summary>conversionnum.change type of a stage's day tries bought again.</summary>
        private const int CHANGE_PVE_TRIES = 1;
        private const int CHEST_TIERS = 3;
        /// <summary>This server's star chests: tier k of an area gives k times this much gold.</summary>
        private const int CHEST_GOLD = 10;
        private static readonly Random s_Dice = new Random();

        /// <summary>The stars per stage, and the areas' star chests with those taken.</summary>
        private void RequestMapStarInfo()
        {
            Client.On_SendMapStarInfo(m_Player.MapStars);
            Client.On_UpdateMapStarRewardData(StarChests());
            Client.On_SendMapStarRewardInfo(m_Player.StarChests);
        }

        /// <summary>Server-side changes to the stage table (merged by DataManager.UpdateLevelData): this server makes none.</summary>
        private void RequestMapInfoData()
        {
            Client.On_UpdateMapInfoData(new IDSMapInfoDataMap());
        }

        private void GetPveMapCountInfo()
        {
            SPveMapCount count = new SPveMapCount();
            count.resetTime = (int)Clock.DayEnd(m_Now);
            count.dayPveMap = m_Player.DayPve;
            Client.On_GetPveMapCountInfoResult(count);
        }

        /// <summary>The PvE event as this server schedules it (World.PveEvent.cs): its times, the player's points, its maps.</summary>
        private void requestPVEActivity()
        {
            Client.On_requestPVEActivityResult(m_World.EventRunning(m_Now) ? 1 : 0, Unix32(m_World.EventEnd), Unix32(m_World.PointEnd),
                Unix32(m_World.DoubleBegin), Unix32(m_World.EventEnd), GameEnum.BaseSummonPrice, m_Player.PveActivity);
            SendEventMaps();
        }

        /// <summary>
        /// Starts a stage with the chosen cards of the card bag: the stage must be open, the day's
        /// tries not used up and the energy there. The energy and a try are spent now; the drops are
        /// drawn now and given on a win (FinishMission).
        /// </summary>
        private void CreateMissionGame(int mapID, SMemberCard memberCard, vectorPvPAttackCard attackCardList)
        {
            Dictionary<string, string> stage = Stage(mapID);
            List<SItemInfo> cards = new List<SItemInfo>();
            foreach (SPvPAttackCard chosen in attackCardList)
            {
                SItemInfo card = Player.FindItem(m_Player.CardBag, (int)chosen.slot);
                if (chosen.bagID == GameEnum.BAG_CARD && card != null && !cards.Contains(card))
                {
                    cards.Add(card);
                }
            }
            // The guild member's card hired (memberCard) fights beside them; it is paid with the energy.
            Player owner;
            int hireError;
            SHireCardInfo hire = FindHire(memberCard, out owner, out hireError);
            if (hire != null)
            {
                cards.Add(hire.cardInfo);
            }
            m_Player.UpdateEnergy(m_Now);
            int error = EServerErrorType.eSuccess;
            if (stage == null || !StageOpen(stage))
            {
                error = EServerErrorType.eGS_MapError;
            }
            else if (cards.Count == 0 || cards.Count > GameEnum.TeamMaxNum)
            {
                error = EServerErrorType.eGS_CardNotmatch;
            }
            else if (Table.Int(stage, "AttackNum") > 0 && DayCount(mapID).attackCount >= Table.Int(stage, "AttackNum"))
            {
                error = EServerErrorType.ESET_Odd;
            }
            else if (m_Player.Energy < Table.Int(stage, "Hope"))
            {
                error = EServerErrorType.ESET_UnfinishedMission;
            }
            else if (hireError != EServerErrorType.eSuccess)
            {
                error = hireError;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_CreateMissionGameFailed(Error(error));
                return;
            }
            BattleGame game = new BattleGame();
            game.GameType = EGameType.eGameType_Mission;
            game.MapId = mapID;
            foreach (SItemInfo card in cards)
            {
                game.Allies.Add(Agent(card));
            }
            game.Rewards = Drops(stage);
            m_Player.Battle = game;
            if (hire != null)
            {
                PayHire(owner, hire);
            }
            m_Player.Energy -= Table.Int(stage, "Hope");
            DayCount(mapID).attackCount++;
            SendEnergy();
            GetPveMapCountInfo();
            Client.On_CreateMissionGameOK(mapID);
        }

        /// <summary>
        /// A stage's end. A win brings experience (EXP_PER_ENERGY per point of the stage's energy),
        /// the drops, the stars (the better of this and earlier fights) and, for a new stage, the
        /// line's progress: the next stage opens. The updates go before GameFinish, from which the
        /// client shows the result.
        /// </summary>
        private void FinishMission(BattleGame game, bool win, int stars)
        {
            Dictionary<string, string> stage = Stage(game.MapId);
            if (!win || stage == null)
            {
                Battle.On_GameFinish((byte)ENEMY_TEAM, 0, 0, 0, new vectorRewardItems());
                return;
            }
            GainExp(Table.Int(stage, "Hope") * EXP_PER_ENERGY);
            GainRewards(game.Rewards);
            int oldStars;
            m_Player.MapStars.TryGetValue(game.MapId, out oldStars);
            if (stars > oldStars)
            {
                m_Player.MapStars[game.MapId] = stars;
                Client.On_UpdateMapStar(game.MapId, stars);
            }
            int line = Table.Int(stage, "MapTypeSub");
            if (line == LINE_EVENT)
            {
                EventStageWon(game.MapId, Table.Int(stage, "BaseMapID"));
            }
            else if (game.MapId > Progress(line))
            {
                SetProgress(line, game.MapId);
            }
            TrackMission(MissionTrack(line), 1);
            CheckAchievements();
            Battle.On_GameFinish((byte)MY_TEAM, (sbyte)stars, 0, 0, game.Rewards);
        }

        /// <summary>The daily missions' count of stages won in a line.</summary>
        private static int MissionTrack(int line)
        {
            return line == LINE_HARD ? GameEnum.MissionTrackType_PVE_Hard : line == LINE_NIGHTMARE ? GameEnum.MissionTrackType_Nightmare : GameEnum.MissionTrackType_PVE_Normal;
        }

        /// <summary>A stage row (not an area) of maplist.basic; null for none.</summary>
        private Dictionary<string, string> Stage(int mapId)
        {
            Dictionary<string, string> row = m_World.Tables["maplist.basic"].Find("Id", mapId);
            return row != null && Table.Int(row, "BaseMapID") != 0 ? row : null;
        }

        /// <summary>
        /// The client's rule (MapTool.IsUnlockMap) for the normal, hard and nightmare lines: the
        /// player's level, the open condition, the stage of the line before it passed for hard and
        /// nightmare, and the stage is the line's first or at most the one after the line's progress.
        /// </summary>
        private bool StageOpen(Dictionary<string, string> stage)
        {
            int id = Table.Int(stage, "Id");
            int line = Table.Int(stage, "MapTypeSub");
            if (line == LINE_EVENT)
            {
                return EventStageOpen(stage);
            }
            if (line != LINE_NORMAL && line != LINE_HARD && line != LINE_NIGHTMARE)
            {
                return false;
            }
            if (m_Player.Level < Table.Int(stage, "Levellimit"))
            {
                return false;
            }
            if (Table.Int(stage, "Opentype") == OPEN_AFTER_STAGE && !Passed(Table.Int(stage, "Openparamete")))
            {
                return false;
            }
            if (line != LINE_NORMAL && !Passed(id - LINE_STEP))
            {
                return false;
            }
            int progress = Progress(line);
            if (id == FirstStage(line) || id <= progress)
            {
                return true;
            }
            Dictionary<string, string> last = Stage(progress);
            return last != null && id <= Table.Int(last, "NextMapId");
        }

        private bool Passed(int mapId)
        {
            Dictionary<string, string> stage = Stage(mapId);
            return stage != null && Progress(Table.Int(stage, "MapTypeSub")) >= mapId;
        }

        private static int FirstStage(int line)
        {
            return line == LINE_NORMAL ? GameEnum.FirstMapID : line == LINE_HARD ? GameEnum.FirstMapIDHard : GameEnum.FirstMapIDNightmare;
        }

        /// <summary>The last stage passed in a line; 0 for none.</summary>
        private int Progress(int line)
        {
            return line == LINE_NORMAL ? m_Player.Mission : line == LINE_HARD ? m_Player.HardMission : line == LINE_NIGHTMARE ? m_Player.NightmareMission : 0;
        }

        private void SetProgress(int line, int mapId)
        {
            int mapType;
            if (line == LINE_NORMAL)
            {
                m_Player.Mission = mapId;
                mapType = EMapType.emtPVEMAP;
            }
            else if (line == LINE_HARD)
            {
                m_Player.HardMission = mapId;
                mapType = EMapType.emtPVEMAP_HARD;
            }
            else
            {
                m_Player.NightmareMission = mapId;
                mapType = EMapType.emtPVEMAP_NIGHTMARE;
            }
            Client.On_UpdateUserMission(mapId, new EMapType(mapType));
        }

        /// <summary>Today's counts of a stage, made on first use.</summary>
        private SDayPveData DayCount(int mapId)
        {
            SDayPveData count;
            if (!m_Player.DayPve.TryGetValue(mapId, out count))
            {
                count = new SDayPveData();
                m_Player.DayPve[mapId] = count;
            }
            return count;
        }

        /// <summary>
        /// What a stage drops: its CoinMin coins, one of each DropItemList item, and each DropList
        /// entry (item id, then a two-digit percent) by its chance.
        /// </summary>
        private vectorRewardItems Drops(Dictionary<string, string> stage)
        {
            vectorRewardItems drops = new vectorRewardItems();
            AddReward(drops, Player.ITEM_COIN, Table.Int(stage, "CoinMin"));
            foreach (string id in stage["DropItemList"].Split(','))
            {
                int itemId;
                if (int.TryParse(id, out itemId))
                {
                    AddReward(drops, itemId, 1);
                }
            }
            foreach (string entry in stage["DropList"].Split(','))
            {
                int itemId, rate;
                if (entry.Length > 2 && int.TryParse(entry.Substring(0, entry.Length - 2), out itemId)
                    && int.TryParse(entry.Substring(entry.Length - 2), out rate) && s_Dice.Next(100) < rate)
                {
                    AddReward(drops, itemId, 1);
                }
            }
            EventPoints(stage, drops);
            return drops;
        }

        private static void AddReward(vectorRewardItems rewards, int itemId, int count)
        {
            if (itemId <= 0 || count <= 0)
            {
                return;
            }
            SRewardItem reward = new SRewardItem();
            reward.itemID = itemId;
            reward.count = count;
            rewards.Add(reward);
        }

        /// <summary>
        /// Sweeps a stage won before: as a win (energy, a try, the drops and experience) for a sweep
        /// ticket, with no fight.
        /// </summary>
        private void SweepMapReq(int mapID)
        {
            Dictionary<string, string> stage = Stage(mapID);
            int error = SweepError(stage, mapID, 1);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_SweepMapResult(mapID, Error(error), new vectorRewardItems(), new vectorRewardItems());
                return;
            }
            vectorRewardItems rewards = Sweep(stage, mapID);
            SendSweepFigures();
            Client.On_SweepMapResult(mapID, Error(EServerErrorType.eSuccess), rewards, new vectorRewardItems());
        }

        /// <summary>
        /// Up to ten sweeps at once (from player level GameEnum.OPEN_SupperPurge_Level), as many as
        /// the day's tries and the energy allow; a ticket each.
        /// </summary>
        private void SupperSweepMapReq(int mapID)
        {
            Dictionary<string, string> stage = Stage(mapID);
            int times = 0;
            int error = EServerErrorType.eSuccess;
            if (m_Player.Level < GameEnum.OPEN_SupperPurge_Level)
            {
                error = EServerErrorType.ServerErrorType_SweepMapsLevelNotEnough;
            }
            else if (stage != null)
            {
                m_Player.UpdateEnergy(m_Now);
                times = Math.Min(SWEEP_TIMES, m_Player.Energy / Math.Max(1, Table.Int(stage, "Hope")));
                if (Table.Int(stage, "AttackNum") > 0)
                {
                    times = Math.Min(times, Table.Int(stage, "AttackNum") - DayCount(mapID).attackCount);
                }
                error = SweepError(stage, mapID, Math.Max(1, times));
            }
            else
            {
                error = EServerErrorType.eGS_MapError;
            }
            vectorSweepReward rewards = new vectorSweepReward();
            vectorSweepReward special = new vectorSweepReward();
            if (error == EServerErrorType.eSuccess)
            {
                for (int i = 0; i < times; i++)
                {
                    rewards.Add(Sweep(stage, mapID));
                    special.Add(new vectorRewardItems());
                }
                SendSweepFigures();
            }
            Client.On_SupperSweepMapResult(mapID, Error(error), rewards, special);
        }

        /// <summary>Why count sweeps of a stage can't be made; eSuccess when they can.</summary>
        private int SweepError(Dictionary<string, string> stage, int mapId, int count)
        {
            int stars;
            if (stage == null || !m_Player.MapStars.TryGetValue(mapId, out stars) || stars == 0)
            {
                return EServerErrorType.eGS_MapError;
            }
            if (Table.Int(stage, "MapTypeSub") == LINE_EVENT && !EventStageOpen(stage))
            {
                return EServerErrorType.ePve_activity_end;
            }
            if (Table.Int(stage, "AttackNum") > 0 && DayCount(mapId).attackCount + count > Table.Int(stage, "AttackNum"))
            {
                return EServerErrorType.ServerErrorType_SweepMapsRepeatMapCount;
            }
            m_Player.UpdateEnergy(m_Now);
            if (m_Player.Energy < Table.Int(stage, "Hope") * count)
            {
                return EServerErrorType.ServerErrorType_SweepMapsCountNotEnough;
            }
            if (m_Player.Held(GameEnum.SweepTicketID) < count)
            {
                return EServerErrorType.ServerErrorType_NotEnoughItem;
            }
            return EServerErrorType.eSuccess;
        }

        /// <summary>One sweep: its costs paid and its gains given (sent by SendSweepFigures); returns the drops.</summary>
        private vectorRewardItems Sweep(Dictionary<string, string> stage, int mapId)
        {
            m_Player.TakeItem(GameEnum.SweepTicketID, 1);
            m_Player.Energy -= Table.Int(stage, "Hope");
            DayCount(mapId).attackCount++;
            GainExp(Table.Int(stage, "Hope") * EXP_PER_ENERGY);
            vectorRewardItems drops = Drops(stage);
            foreach (SRewardItem drop in drops)
            {
                m_Player.GiveItem(drop.itemID, drop.count);
            }
            TrackMission(MissionTrack(Table.Int(stage, "MapTypeSub")), 1);
            return drops;
        }

        private void SendSweepFigures()
        {
            SendChanges();
            SendMoney();
            SendEnergy();
            GetPveMapCountInfo();
            Client.On_UpdatePveActivityPoint(m_Player.PveActivity);
        }

        /// <summary>
        /// Buys a stage's day tries again once they are used up: as many times a day as the VIP
        /// level's HardNum, the n-th time at conversionnum.change's type 1 price for n.
        /// </summary>
        private void ResetPveMapCount(int mapID)
        {
            Dictionary<string, string> stage = Stage(mapID);
            SDayPveData count = DayCount(mapID);
            int buys = Table.Int(m_Player.VipRow(), "HardNum");
            int price = ChangePrice(CHANGE_PVE_TRIES, count.buyCount + 1);
            int error = EServerErrorType.eSuccess;
            if (stage == null || Table.Int(stage, "AttackNum") == 0 || count.attackCount < Table.Int(stage, "AttackNum")
                || (buys != UNLIMITED && count.buyCount >= buys))
            {
                error = EServerErrorType.eGS_CannotResetPveMapCount;
            }
            else if (m_Player.Gold < price)
            {
                error = EServerErrorType.eGS_LessMoney_Gold;
            }
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= price;
                count.attackCount = 0;
                count.buyCount++;
                SendMoney();
                GetPveMapCountInfo();
            }
            Client.On_ResetPveMapCountResult(mapID, Error(error));
        }

        /// <summary>Takes an area's star chest of the given tier (1 to 3), in order, once its stars are won.</summary>
        private void GetMapStarReward(int mapID, int rewardID)
        {
            VectorStarRewardData chests;
            vectorInt taken;
            if (!m_Player.StarChests.TryGetValue(mapID, out taken))
            {
                taken = new vectorInt();
            }
            int error = EServerErrorType.eSuccess;
            if (!StarChests().TryGetValue(mapID, out chests) || rewardID < 1 || rewardID > chests.Count)
            {
                error = EServerErrorType.eStarReward_NotFound;
            }
            else if (taken.Contains(rewardID) || taken.Count != rewardID - 1)
            {
                error = EServerErrorType.eStarReward_AlreadyGot;
            }
            else if (AreaStars(mapID) < ((SMapStarRewardData)chests[rewardID - 1]).starNum)
            {
                error = EServerErrorType.eStarReward_LessStar;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GetMapStarRewardResult(Error(error), mapID, 0);
                return;
            }
            SMapStarRewardData chest = (SMapStarRewardData)chests[rewardID - 1];
            taken.Add(rewardID);
            m_Player.StarChests[mapID] = taken;
            m_Player.GiveItem(chest.rewardID, chest.rewardNum);
            SendChanges();
            SendMoney();
            Client.On_SendMapStarRewardInfo(m_Player.StarChests);
            Client.On_GetMapStarRewardResult(Error(EServerErrorType.eSuccess), mapID, chest.rewardID);
        }

        /// <summary>
        /// This server's star chests: each area of the normal line has three, at a third, two thirds
        /// and all of its stars (three a stage: one for each of its normal, hard and nightmare
        /// stages won, as MapTool.GetMapStart counts them); tier k gives k times CHEST_GOLD gold.
        /// </summary>
        private StarRewardDataMap StarChests()
        {
            StarRewardDataMap chests = new StarRewardDataMap();
            Table stages = m_World.Tables["maplist.basic"];
            foreach (Dictionary<string, string> area in stages.Rows)
            {
                int id = Table.Int(area, "Id");
                if (Table.Int(area, "BaseMapID") != 0 || Table.Int(area, "MapTypeSub") != LINE_NORMAL)
                {
                    continue;
                }
                int max = 0;
                foreach (Dictionary<string, string> stage in stages.Rows)
                {
                    if (Table.Int(stage, "BaseMapID") == id)
                    {
                        max += CHEST_TIERS;
                    }
                }
                if (max == 0)
                {
                    continue;
                }
                VectorStarRewardData tiers = new VectorStarRewardData();
                for (int k = 1; k <= CHEST_TIERS; k++)
                {
                    SMapStarRewardData chest = new SMapStarRewardData();
                    chest.starNum = (max * k + CHEST_TIERS - 1) / CHEST_TIERS;
                    chest.rewardID = Player.ITEM_GOLD;
                    chest.rewardNum = k * CHEST_GOLD;
                    tiers.Add(chest);
                }
                chests[id] = tiers;
            }
            return chests;
        }

        /// <summary>An area's stars as the client counts them: its stages won in the normal, hard and nightmare lines.</summary>
        private int AreaStars(int areaId)
        {
            int stars = 0;
            foreach (KeyValuePair<int, int> won in m_Player.MapStars)
            {
                int area = Table.Int(Stage(won.Key), "BaseMapID");
                if (won.Value > 0 && (area == areaId || area == areaId + LINE_STEP || area == areaId + 2 * LINE_STEP))
                {
                    stars++;
                }
            }
            return stars;
        }
    }
}
