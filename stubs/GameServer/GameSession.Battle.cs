using System;
using System.Collections.Generic;
using System.Globalization;
using LogicModule;

namespace GameServer
{
    /// <summary>
    /// Battles over the battle protocol. A start request sets up the player's game (Player.Battle);
    /// the battle scene's ImReady gets that game type's start message, then GameStart; FinishBattle
    /// gets the game type's rules applied and GameFinish. A mode plugs in with one case in
    /// SendStart and one in FinishBattle.
    /// </summary>
    public partial class GameSession
    {
        /// <summary>The first battle, which a new character enters with no start request.</summary>
        private const int TUTORIAL_MAP = 10000;
        // FinishBattle's and GameFinish's result: the team that won (the player's is 0).
        private const int MY_TEAM = 0;
        private const int ENEMY_TEAM = 1;
        private const int MAX_STARS = 3;
        /// <summary>Frames a replay may run past the time limit before it counts as not ending.</summary>
        private const int REPLAY_SPARE_FRAMES = 300;

        private void ImReady()
        {
            BattleGame game = m_Player.Battle;
            if ((game == null || game.Started) && m_Player.Tutorial == 0)
            {
                game = TutorialGame();
            }
            if (game == null || game.Started)
            {
                Log("ImReady: no battle set up, no reply");
                return;
            }
            game.Started = true;
            if (!SendStart(game))
            {
                Log("ImReady: no start message for game type " + game.GameType);
                return;
            }
            Battle.On_GameStart();
        }

        /// <summary>The start message of a game type; false for a type no mode handles.</summary>
        private bool SendStart(BattleGame game)
        {
            switch (game.GameType)
            {
                case EGameType.eGameType_Mission:
                    Battle.On_StartPvE(game.Allies, game.Assistant, game.MapId, game.Rewards, BattleData(game.MapId));
                    return true;
                case EGameType.eGameType_LostIsland:
                    Battle.On_StartLostIsland(game.Allies, game.Enemies, BattleData(game.MapId));
                    return true;
                case EGameType.eGameType_MineHolePVP:
                    Battle.On_StartMinePvP(game.Allies, game.Enemies, MineStake(), new MineHoleBattleData(), BattleData(game.MapId));
                    return true;
                case EGameType.eGameType_PvP:
                    StartArena(game);
                    return true;
                case EGameType.eGameType_Fight5_Pvp:
                    StartFight5(game);
                    return true;
                case EGameType.eGameType_WorldBoss:
                    StartWorldBoss(game);
                    return true;
                case EGameType.eGameType_GuildPve:
                    StartGuildPve(game);
                    return true;
                default:
                    return false;
            }
        }

        /// <param name="result">The team that won: 0 the player's, 1 the enemy.</param>
        private void FinishBattle(int result, int flag, string replayFile, long clientTime, bool isUseFastEndCard)
        {
            BattleGame game = m_Player.Battle;
            if (game == null || !game.Started)
            {
                Log("FinishBattle: no battle under way, no reply");
                return;
            }
            m_Player.Battle = null;
            switch (game.GameType)
            {
                case EGameType.eGameType_Mission:
                    int fallen;
                    FinishMission(game, Replayed(game, result, replayFile, out fallen) == MY_TEAM, Stars(fallen));
                    break;
                case EGameType.eGameType_LostIsland:
                    FinishIsland(game, result, replayFile);
                    break;
                case EGameType.eGameType_MineHolePVP:
                    FinishMineFight(game, result, replayFile);
                    break;
                case EGameType.eGameType_PvP:
                    FinishArena(game, result, replayFile);
                    break;
                case EGameType.eGameType_Fight5_Pvp:
                    FinishFight5(game, result, replayFile);
                    break;
                case EGameType.eGameType_WorldBoss:
                    FinishWorldBoss(game, replayFile);
                    break;
                case EGameType.eGameType_GuildPve:
                    FinishGuildPve(game, replayFile);
                    break;
                default:
                    Log("FinishBattle: no rules for game type " + game.GameType + ", no reply");
                    break;
            }
        }

        /// <summary>Quitting a battle under way (the pause dialog): it ends as lost, with nothing won.</summary>
        private void LeaveGame()
        {
            if (m_Player.Battle == null)
            {
                Client.On_LeaveGameResult(Error(EServerErrorType.eGS_MapError));
                return;
            }
            m_Player.Battle = null;
            Client.On_LeaveGameResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>
        /// Plays a PvE fight's replay (FinishBattle's) through the game's own battle logic from the
        /// game as set up here: the team that won, and how many of the player's cards fell. A replay that
        /// doesn't play to an end leaves the reported result with no card fallen.
        /// </summary>
        private int Replayed(BattleGame game, int reported, string replayFile, out int fallen)
        {
            fallen = 0;
            MainGame logic = new MainGame();
            int winTeam = -1;
            logic.onGameEnd += team => winTeam = team;
            try
            {
                if (!logic.replay.LoadReplayByBase64(replayFile))
                {
                    Log("FinishBattle: the replay doesn't load; the reported result stands");
                    return reported;
                }
                logic.CreatePVEGame(game.Allies, game.Assistant, game.MapId, new mapIntInt());
                logic.StartGame();
                while (!logic.gameEnd && logic.frameId <= logic.timeLimit + REPLAY_SPARE_FRAMES)
                {
                    logic.Update();
                }
            }
            catch (Exception e)
            {
                Log("FinishBattle: the replay fails (" + e.Message + "); the reported result stands");
                return reported;
            }
            if (winTeam < 0)
            {
                Log("FinishBattle: the replay doesn't end; the reported result stands");
                return reported;
            }
            foreach (Agent agent in logic.teams[MY_TEAM].agents.Values)
            {
                if (!agent.IsAlive)
                {
                    fallen++;
                }
            }
            Log("FinishBattle: the replay ends with team " + winTeam + " winning (reported " + reported + "), " + fallen + " of the player's cards fallen");
            return winTeam;
        }

        /// <summary>This server's star rule: three for a win with every card standing, one less for each card fallen, at least one.</summary>
        private static int Stars(int fallen)
        {
            return Math.Max(1, MAX_STARS - fallen);
        }

        /// <summary>The tutorial battle: map 10000 with the first team, nothing to win; the client reports no end for it.</summary>
        private BattleGame TutorialGame()
        {
            BattleGame game = new BattleGame();
            game.GameType = EGameType.eGameType_Mission;
            game.MapId = TUTORIAL_MAP;
            CardArrayCardInfoMap team;
            if (m_Player.Teams.TryGetValue(1, out team))
            {
                foreach (SCardArrayCardInfo position in team.Values)
                {
                    SItemInfo card = Player.FindItem(m_Player.CardBag, position.slot);
                    if (card != null)
                    {
                        game.Allies.Add(Agent(card));
                    }
                }
            }
            m_Player.Battle = game;
            return game;
        }

        /// <summary>Gives experience and sends the new level and experience (and, on a level-up, its money and energy).</summary>
        private void GainExp(int exp)
        {
            int level = m_Player.Level;
            m_Player.GainExp(exp);
            for (int reached = level + 1; reached <= m_Player.Level; reached++)
            {
                OfferSoul(reached);
            }
            Client.On_UpdateExp((uint)m_Player.Level, (uint)m_Player.Exp, (uint)m_Player.NextExp);
            if (m_Player.Level > level)
            {
                SendMoney();
                SendEnergy();
            }
        }

        /// <summary>Gives the rewards (what a full bag can't take is lost) and sends the bag entries, money and shop currencies they changed.</summary>
        private void GainRewards(vectorRewardItems rewards)
        {
            foreach (SRewardItem reward in rewards)
            {
                m_Player.GiveItem(reward.itemID, reward.count);
            }
            SendChanges();
            SendMoney();
            SendShopCurrencies();
        }

        /// <summary>A card of the bag as it enters a battle.</summary>
        private static SAgentInfo Agent(SItemInfo card)
        {
            SAgentInfo agent = new SAgentInfo();
            agent.cardID = card.ID;
            agent.level = card.level;
            agent.skillInfoMap = card.skillInfoMap;
            agent.property = card.property;
            agent.equipmentMap = card.equipmentMap;
            return agent;
        }

        /// <summary>
        /// The server's own copy of a map's battle (battles.Basic waves in table order, their
        /// monster.Basic rows), which the client merges into its tables before the fight.
        /// </summary>
        private SAllBattleData BattleData(int mapId)
        {
            SAllBattleData data = new SAllBattleData();
            data.cardDataMap = new CardDataMap();
            data.equipDataMap = new EquipDataMap();
            data.skillDataMap = new SkillDataMap();
            data.battleDataMap = new BattleDataMap();
            data.monsterDataMap = new MonsterDataMap();
            data.battleChangeMap = new mapIntInt();
            data.StumbleDataMap = new MapStumbleData();
            Table monsters = m_World.Tables["monster.Basic"];
            foreach (Dictionary<string, string> row in m_World.Tables["battles.Basic"].Rows)
            {
                if (Table.Int(row, "MatchId") != mapId)
                {
                    continue;
                }
                SBattlePrototype wave = new SBattlePrototype();
                wave.ID = Table.Int(row, "Id");
                wave.CombatID = mapId;
                wave.NextWave = Table.Int(row, "NextWave");
                wave.WaveType = Table.Int(row, "WaveType");
                wave.BossId = Table.Int(row, "BossId");
                for (int slot = 0; row.ContainsKey("Slot" + slot); slot++)
                {
                    int monsterId = Table.Int(row, "Slot" + slot);
                    if (monsterId <= 0)
                    {
                        continue;
                    }
                    wave.Monsters[slot] = monsterId;
                    Dictionary<string, string> monster = monsters.Find("Id", monsterId);
                    if (monster != null && !data.monsterDataMap.ContainsKey(monsterId))
                    {
                        data.monsterDataMap[monsterId] = Monster(monster);
                    }
                }
                data.battleDataMap[wave.ID] = wave;
            }
            return data;
        }

        private static SMonsterPrototype Monster(Dictionary<string, string> row)
        {
            SMonsterPrototype monster = new SMonsterPrototype();
            monster.ID = Table.Int(row, "Id");
            monster.CardID = Table.Int(row, "CardID");
            monster.Level = Table.Int(row, "Level");
            monster.HP = Table.Int(row, "HP");
            monster.ATK = Table.Int(row, "ATK");
            monster.DEF = Table.Int(row, "DEF");
            monster.MATK = Table.Int(row, "MATK");
            monster.MDEF = Table.Int(row, "MDEF");
            monster.StartTurn = CellFloat(row, "StartTurn");
            monster.MaxTurn = CellFloat(row, "MaxTurn");
            monster.Size = CellFloat(row, "Size");
            monster.Skill = CellInts(row, "Skill");
            monster.SubParam = Table.Int(row, "SubParam");
            monster.Param = CellInts(row, "Param");
            return monster;
        }

        private static float CellFloat(Dictionary<string, string> row, string column)
        {
            float value;
            return float.TryParse(row[column], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>A cell of comma-separated numbers.</summary>
        private static vectorInt CellInts(Dictionary<string, string> row, string column)
        {
            vectorInt list = new vectorInt();
            foreach (string part in row[column].Split(','))
            {
                int value;
                if (int.TryParse(part, out value))
                {
                    list.Add(value);
                }
            }
            return list;
        }
    }
}
