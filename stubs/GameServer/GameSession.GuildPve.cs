using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Guild PvE: the guild's stages (maplist.basic rows of Define.BaseMapType.GuildBossMapType that
    /// a Guild.Level row up to the guild's level opens, UnlockArea), fought by every member with the
    /// first team; the fight itself is the battle scene's, which adds the damage done to the stage.
    /// </summary>
    public partial class GameSession
    {
        private void GuildGetPveProgress(int index)
        {
            Guild guild = m_Player.Guild;
            if (guild == null)
            {
                Client.On_GuildGetPveProgressFailed(Error(EServerErrorType.eGuild_JoinGuildFirst));
                return;
            }
            vectorGuildPveProgress progress = new vectorGuildPveProgress();
            foreach (GuildPveProgress stage in guild.Pve.Values)
            {
                if (index == 0 || stage.MapId == index)
                {
                    progress.Add(stage);
                }
            }
            Client.On_GuildGetPveProgressSucceed(progress, new mapIntInt(), 0);
        }

        /// <summary>Whether the guild's level opens the stage.</summary>
        private bool GuildStageOpen(Guild guild, int mapId)
        {
            foreach (Dictionary<string, string> row in m_World.Tables["Guild.Level"].Rows)
            {
                if (Table.Int(row, "UnlockArea") == mapId && Table.Int(row, "Level") <= guild.Level)
                {
                    return Table.Int(m_World.Tables["maplist.basic"].Find("Id", mapId), "MapTypeSub") == (int)Define.BaseMapType.GuildBossMapType;
                }
            }
            return false;
        }

        /// <summary>A member's fight on a guild stage, with the first team; the battle is set up.</summary>
        private void GuildStartPve(int MapId, vectorInt cardList)
        {
            Guild guild = m_Player.Guild;
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : !GuildStageOpen(guild, MapId) ? EServerErrorType.eGuild_NotThisPve
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildStartPveFailed(Error(error));
                return;
            }
            GuildPveProgress stage;
            if (!guild.Pve.TryGetValue(MapId, out stage))
            {
                stage = new GuildPveProgress();
                stage.MapId = MapId;
                guild.Pve[MapId] = stage;
            }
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
