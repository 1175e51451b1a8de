using System;
using System.Collections.Generic;
using LogicModule;

namespace GameServer
{
    /// <summary>
    /// What the fights of the player's team against cards share (the lost island, the mines): the
    /// team chosen, the cards that stand as enemies, and the check of a fight by its replay with the
    /// cards fallen on each side.
    /// </summary>
    public partial class GameSession
    {
        /// <summary>The bag slots of a chosen team; null when a card isn't a whole card of the card bag, comes twice, or the count is wrong.</summary>
        private List<int> TeamSlots(vectorPvPAttackCard cardList)
        {
            List<int> slots = new List<int>();
            foreach (SPvPAttackCard chosen in cardList)
            {
                int slot = (int)chosen.slot;
                if (chosen.bagID != GameEnum.BAG_CARD || m_Player.FindCard(slot) == null || slots.Contains(slot))
                {
                    return null;
                }
                slots.Add(slot);
            }
            return slots.Count == 0 || slots.Count > GameEnum.TeamMaxNum ? null : slots;
        }

        /// <summary>A card that stands as an enemy: the card at a level, with its card.General skills.</summary>
        private SItemInfo EnemyCard(int cardId, int level, int slot)
        {
            SItemInfo card = new SItemInfo();
            card.ID = cardId;
            card.level = level;
            card.count = 1;
            card.slot = slot;
            Dictionary<string, string> row = m_World.Tables["card.General"].Find("Id", cardId);
            for (int i = 0; row != null && row.ContainsKey("Skill" + i); i++)
            {
                int skill = Table.Int(row, "Skill" + i);
                if (skill != 0)
                {
                    SItemSkillInfo learned = new SItemSkillInfo();
                    learned.skillID = skill;
                    card.skillInfoMap[skill] = learned;
                }
            }
            return card;
        }

        /// <summary>The monsters of a map's waves (battles.Basic, in table order; or of its last wave) as enemy cards: their card at their level.</summary>
        private List<SItemInfo> WaveCards(int mapId, bool lastWave)
        {
            List<SItemInfo> cards = new List<SItemInfo>();
            Table monsters = m_World.Tables["monster.Basic"];
            foreach (Dictionary<string, string> wave in m_World.Tables["battles.Basic"].Rows)
            {
                if (Table.Int(wave, "MatchId") != mapId)
                {
                    continue;
                }
                if (lastWave)
                {
                    cards.Clear();
                }
                for (int slot = 0; wave.ContainsKey("Slot" + slot) && cards.Count < GameEnum.TeamMaxNum; slot++)
                {
                    Dictionary<string, string> monster = monsters.Find("Id", Table.Int(wave, "Slot" + slot));
                    if (monster != null)
                    {
                        cards.Add(EnemyCard(Table.Int(monster, "CardID"), Table.Int(monster, "Level"), cards.Count));
                    }
                }
            }
            return cards;
        }

        /// <summary>
        /// Plays a fight's replay (FinishBattle's) through the game's own battle logic from the teams
        /// as they were set up: the team that won, and the places (in team order) of the cards that
        /// fell on each side. A replay that doesn't play to an end leaves the reported result, with
        /// the enemies fallen on a reported win and no card of the player's.
        /// </summary>
        private int ReplayedPvp(BattleGame game, int reported, string replayFile, List<int> alliesFallen, List<int> enemiesFallen)
        {
            MainGame logic = new MainGame();
            int winTeam = -1;
            logic.onGameEnd += team => winTeam = team;
            try
            {
                if (logic.replay.LoadReplayByBase64(replayFile))
                {
                    logic.CreatePVPGame(game.Allies, game.Enemies, new mapIntInt(), new mapIntInt());
                    logic.StartGame();
                    while (!logic.gameEnd && logic.frameId <= logic.timeLimit + REPLAY_SPARE_FRAMES)
                    {
                        logic.Update();
                    }
                }
            }
            catch (Exception e)
            {
                Log("FinishBattle: the replay fails (" + e.Message + ")");
                winTeam = -1;
            }
            if (winTeam < 0)
            {
                Log("FinishBattle: the replay doesn't play to an end; the reported result stands");
                for (int i = 0; reported == MY_TEAM && i < game.Enemies.Count; i++)
                {
                    enemiesFallen.Add(i);
                }
                return reported;
            }
            Fallen(logic.teams[MY_TEAM], alliesFallen);
            Fallen(logic.teams[ENEMY_TEAM], enemiesFallen);
            Log("FinishBattle: the replay ends with team " + winTeam + " winning (reported " + reported + "), "
                + alliesFallen.Count + " of the player's cards and " + enemiesFallen.Count + " enemies fallen");
            return winTeam;
        }

        private static void Fallen(Team team, List<int> places)
        {
            foreach (Agent agent in team.agents.Values)
            {
                if (!agent.IsAlive)
                {
                    places.Add(agent.posX);
                }
            }
            places.Sort();
        }
    }
}
