using System;
using System.Collections.Generic;
using LogicModule;

namespace GameServer
{
    /// <summary>
    /// Guild PvE: the guild's stages (maplist.basic stages of Define.BaseMapType.GuildBossMapType),
    /// fought by every member with the first team. A stage opens with a Guild.Level row up to the
    /// guild's level (UnlockArea) or when the stage before it (NextMapId) is beaten. Its monsters keep
    /// the health fights leave them; the stage's progress is the health taken, each member's share
    /// of it the member's damage, and it is beaten when no health is left.
    /// </summary>
    public partial class GameSession
    {
        /// <summary>index 0 asks for every guild stage; a stage id for that stage.</summary>
        private void GuildGetPveProgress(int index)
        {
            Guild guild = m_Player.Guild;
            if (guild == null)
            {
                Client.On_GuildGetPveProgressFailed(Error(EServerErrorType.eGuild_JoinGuildFirst));
                return;
            }
            vectorGuildPveProgress progress = new vectorGuildPveProgress();
            mapIntInt open = new mapIntInt();
            foreach (int mapId in GuildStages())
            {
                if (index == 0 || mapId == index)
                {
                    progress.Add(GuildStage(guild, mapId));
                }
                if (GuildStageOpen(guild, mapId))
                {
                    open[mapId] = mapId;
                }
            }
            Client.On_GuildGetPveProgressSucceed(progress, open, 0);
        }

        /// <summary>The stage ids of the guild PvE map.</summary>
        private List<int> GuildStages()
        {
            List<int> stages = new List<int>();
            foreach (Dictionary<string, string> row in m_World.Tables["maplist.basic"].Rows)
            {
                if (Table.Int(row, "MapTypeSub") == (int)Define.BaseMapType.GuildBossMapType && Table.Int(row, "BaseMapID") != 0)
                {
                    stages.Add(Table.Int(row, "Id"));
                }
            }
            return stages;
        }

        private static GuildPveProgress GuildStage(Guild guild, int mapId)
        {
            GuildPveProgress stage;
            if (!guild.Pve.TryGetValue(mapId, out stage))
            {
                stage = new GuildPveProgress();
                stage.MapId = mapId;
                guild.Pve[mapId] = stage;
            }
            return stage;
        }

        private bool GuildStageOpen(Guild guild, int mapId)
        {
            foreach (Dictionary<string, string> row in m_World.Tables["Guild.Level"].Rows)
            {
                if (Table.Int(row, "UnlockArea") == mapId && Table.Int(row, "Level") <= guild.Level)
                {
                    return true;
                }
            }
            foreach (int before in GuildStages())
            {
                if (Table.Int(m_World.Tables["maplist.basic"].Find("Id", before), "NextMapId") == mapId && GuildStageBeaten(guild, before))
                {
                    return true;
                }
            }
            return false;
        }

        private bool GuildStageBeaten(Guild guild, int mapId)
        {
            return HealthLeft(GuildHealth(guild, mapId), mapId) == 0;
        }

        private static mapInt64Int64 GuildHealth(Guild guild, int mapId)
        {
            mapInt64Int64 health;
            return guild.PveHealth.TryGetValue(mapId, out health) ? health : new mapInt64Int64();
        }

        /// <summary>The health of the stage's monsters, wave by wave and slot by slot; those not in health at full.</summary>
        private static long HealthLeft(mapInt64Int64 health, int mapId)
        {
            long left = 0;
            for (int wave = DataManager.Instance.BattleData[mapId].Waves[0]; wave > 0; wave = DataManager.Instance.BattleWaveData[wave].NextWave)
            {
                foreach (int monster in DataManager.Instance.BattleWaveData[wave].Monsters.Values)
                {
                    long hp;
                    left += health.TryGetValue(monster, out hp) ? hp : DataManager.Instance.MonsterData[monster].HP;
                }
            }
            return left;
        }

        /// <summary>A member's fight on an open guild stage not yet beaten, with the first team; the battle is set up.</summary>
        private void GuildStartPve(int MapId, vectorInt cardList)
        {
            Guild guild = m_Player.Guild;
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : !GuildStages().Contains(MapId) || !GuildStageOpen(guild, MapId) ? EServerErrorType.eGuild_NotThisPve
                : GuildStageBeaten(guild, MapId) ? EServerErrorType.eGuild_PveHasComplete
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildStartPveFailed(Error(error));
                return;
            }
            GuildPveProgress stage = GuildStage(guild, MapId);
            stage.AttackCount++;
            BattleGame game = new BattleGame();
            game.GameType = EGameType.eGameType_GuildPve;
            game.MapId = MapId;
            foreach (SCardArrayCardInfo position in m_Player.Teams[1].Values)
            {
                SItemInfo card = Player.FindItem(m_Player.CardBag, position.slot);
                if (card != null)
                {
                    game.Allies.Add(Agent(card));
                }
            }
            m_Player.Battle = game;
            Client.On_GuildStartPveSucceed(MapId);
            ToGuild(guild, c => c.On_GuildPveMapDataUpdate(MapId, stage.AttackCount, stage.Progress), m_Player);
        }

        private void StartGuildPve(BattleGame game)
        {
            Guild guild = m_Player.Guild;
            Battle.On_StartGuildPve(guild == null ? 0 : (int)guild.Id, game.Allies, guild == null ? new mapInt64Int64() : GuildHealth(guild, game.MapId), BattleData(game.MapId));
        }

        /// <summary>
        /// A fight's end: its replay, played from the health the monsters had, gives the health they
        /// have now; what it took counts for the stage and the member. The fight that leaves no health
        /// beats the stage (and opens the one after it).
        /// </summary>
        private void FinishGuildPve(BattleGame game, string replayFile)
        {
            Guild guild = m_Player.Guild;
            if (guild == null)
            {
                Battle.On_GameFinish((byte)ENEMY_TEAM, 0, 0, 0, new vectorRewardItems());
                return;
            }
            mapInt64Int64 before = GuildHealth(guild, game.MapId);
            int winner;
            MainGame logic = PlayReplay(replayFile, l =>
            {
                foreach (KeyValuePair<long, long> hp in before)
                {
                    l.teams[1].startHp[(int)hp.Key] = hp.Value;
                }
                l.CreatePVEGame(game.Allies, null, game.MapId, new mapIntInt());
            }, out winner);
            mapInt64Int64 after = new mapInt64Int64();
            foreach (KeyValuePair<long, long> hp in before)
            {
                after[hp.Key] = hp.Value;
            }
            if (logic != null)
            {
                // The waves before the one the fight ended in were cleared; that one's monsters have what the fight left.
                for (int wave = DataManager.Instance.BattleData[game.MapId].Waves[0]; wave > 0 && wave != logic.waveID; wave = DataManager.Instance.BattleWaveData[wave].NextWave)
                {
                    foreach (int monster in DataManager.Instance.BattleWaveData[wave].Monsters.Values)
                    {
                        after[monster] = 0;
                    }
                }
                foreach (Agent agent in logic.teams[1].agents.Values)
                {
                    after[DataManager.Instance.BattleWaveData[logic.waveID].Monsters[agent.posY * 3 + agent.posX]] = Math.Max(0, agent.health);
                }
            }
            long damage = HealthLeft(before, game.MapId) - HealthLeft(after, game.MapId);
            guild.PveHealth[game.MapId] = after;
            GuildPveProgress stage = GuildStage(guild, game.MapId);
            stage.Progress += damage;
            Dictionary<Player, long> board;
            if (!guild.PveDamage.TryGetValue(game.MapId, out board))
            {
                board = new Dictionary<Player, long>();
                guild.PveDamage[game.MapId] = board;
            }
            long done;
            board.TryGetValue(m_Player, out done);
            board[m_Player] = done + damage;
            Log("FinishBattle: the replay does " + damage + " damage to guild stage " + game.MapId);
            bool beaten = GuildStageBeaten(guild, game.MapId);
            ToGuild(guild, c => c.On_GuildPveMapDataUpdate(game.MapId, stage.AttackCount, stage.Progress));
            if (beaten)
            {
                ToGuild(guild, c => c.On_GuildPveCompleteNotify(m_Player.Id, game.MapId));
            }
            Battle.On_GameFinish((byte)(beaten ? MY_TEAM : ENEMY_TEAM), 0, 0, (int)damage, new vectorRewardItems());
        }

        /// <summary>The members' damage on a guild stage, the most first.</summary>
        private void GuildPveRankings_request(int id)
        {
            Guild guild = m_Player.Guild;
            if (guild == null)
            {
                Client.On_GuildPveRankings_failed(Error(EServerErrorType.eGuild_JoinGuildFirst));
                return;
            }
            Dictionary<Player, long> damage;
            List<KeyValuePair<Player, long>> rows = new List<KeyValuePair<Player, long>>();
            if (guild.PveDamage.TryGetValue(id, out damage))
            {
                rows.AddRange(damage);
            }
            rows.Sort((a, b) => b.Value.CompareTo(a.Value));
            vectorGuildPveRankings rankings = new vectorGuildPveRankings();
            foreach (KeyValuePair<Player, long> row in rows)
            {
                GuildPveRankings ranking = new GuildPveRankings();
                ranking.Name = row.Key.Nickname;
                ranking.Damage = row.Value;
                rankings.Add(ranking);
            }
            Client.On_GuildPveRankings_succeed(id, rankings);
        }
    }
}
