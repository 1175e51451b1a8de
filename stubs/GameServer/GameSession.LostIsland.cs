using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The lost island: its stages (the maplist.basic rows of the island map, GameEnum.LostIsLandMapID,
    /// in id order; the last row only marks the island cleared) are fought in turn against the
    /// monsters of their waves as cards. The player's cards that fall stay dead for the rest of the
    /// game day, the enemies that fall stay dead until the stage is won; a won stage leaves a reward
    /// to take. Resets and revives cost gold (conversionnum.change types 4 and 8), resets up to the
    /// VIP level's LsReset a day.
    /// </summary>
    public partial class GameSession
    {
        private const int CHANGE_ISLAND_RESET = 4;
        private const int CHANGE_ISLAND_REVIVE = 8;
        /// <summary>This server's island reward: the n-th stage gives n times this much island money, the VIP level's LsReWard percent more.</summary>
        private const int ISLAND_MONEY_PER_STAGE = 10;
        /// <summary>The property value of an enemy that stays dead until its stage is left.</summary>
        private const int DEAD_FOR_GOOD = int.MaxValue;

        /// <summary>The island's stage, its reward waiting and the revives bought today; EnterGame sends them.</summary>
        private void SendLostIsland()
        {
            m_Player.CheckIslandDay();
            SIslandMemberInfo member = new SIslandMemberInfo();
            member.memeberCard = new SItemInfo();
            Client.On_UpdateLostIslandLevel(m_Player.IslandLevel, m_Player.IslandReward, member);
            Client.On_UpdateLostIslandReviveNum(m_Player.IslandRevivesToday);
        }

        /// <summary>The island's rows in id order: the stages, then the row that marks it cleared.</summary>
        private List<int> IslandRows()
        {
            List<int> rows = new List<int>();
            foreach (Dictionary<string, string> row in m_World.Tables["maplist.basic"].Rows)
            {
                if (Table.Int(row, "BaseMapID") == GameEnum.LostIsLandMapID)
                {
                    rows.Add(Table.Int(row, "Id"));
                }
            }
            rows.Sort();
            return rows;
        }

        /// <summary>Whether the stage is one to fight: an island row before the last.</summary>
        private bool IslandStage(int mapId)
        {
            List<int> rows = IslandRows();
            return rows.IndexOf(mapId) >= 0 && rows.IndexOf(mapId) < rows.Count - 1;
        }

        /// <summary>Opens the current stage: its enemy cards, the fallen ones marked dead.</summary>
        private void CreateIslandGame()
        {
            if (m_Player.Level < GameEnum.OPEN_LostIsland_LEVEL || !IslandStage(m_Player.IslandLevel) || m_Player.IslandReward != 0)
            {
                Client.On_CreateIslandGameResult(new vectorItemInfos(), Error(EServerErrorType.eGS_MapError));
                return;
            }
            if (m_Player.IslandEnemies == null)
            {
                m_Player.IslandEnemies = WaveCards(m_Player.IslandLevel, false);
            }
            vectorItemInfos enemies = new vectorItemInfos();
            enemies.AddRange(m_Player.IslandEnemies);
            Client.On_CreateIslandGameResult(enemies, Error(EServerErrorType.eSuccess));
        }

        /// <summary>The team for the stage: whole cards of the card bag not dead on the island, and the guild member's card hired (paid now).</summary>
        private void SetIslandAttackCard(vectorPvPAttackCard attackCardList, SMemberCard memberCard)
        {
            List<int> slots = TeamSlots(attackCardList);
            Player owner;
            int error;
            SHireCardInfo hire = FindHire(memberCard, out owner, out error);
            if (slots == null || slots.Exists(s => Player.IslandDead(m_Player.FindCard(s), Clock.Unix(m_Now))) || (hire != null && slots.Count >= GameEnum.TeamMaxNum))
            {
                error = EServerErrorType.eGS_CardNotmatch;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_SetIslandAttackCardFailed(Error(error));
                return;
            }
            m_Player.IslandTeam.Clear();
            m_Player.IslandTeam.AddRange(slots);
            m_Player.IslandHire = hire == null ? null : hire.cardInfo;
            if (hire != null)
            {
                PayHire(owner, hire);
            }
            Client.On_SetIslandAttackCardOK(attackCardList);
        }

        /// <summary>Starts the fight of the opened stage: the team set against its living enemies.</summary>
        private void StartIslandGame()
        {
            int error = EServerErrorType.eSuccess;
            if (m_Player.IslandEnemies == null || IslandLiving().Count == 0)
            {
                error = EServerErrorType.eGS_MapError;
            }
            else if (m_Player.IslandTeam.Count == 0 || m_Player.IslandTeam.Exists(s => m_Player.FindCard(s) == null))
            {
                error = EServerErrorType.eGS_CardNotmatch;
            }
            if (error == EServerErrorType.eSuccess)
            {
                BattleGame game = new BattleGame();
                game.GameType = EGameType.eGameType_LostIsland;
                game.MapId = m_Player.IslandLevel;
                foreach (int slot in m_Player.IslandTeam)
                {
                    game.Allies.Add(Agent(m_Player.FindCard(slot)));
                }
                if (m_Player.IslandHire != null)
                {
                    game.Allies.Add(Agent(m_Player.IslandHire));
                }
                foreach (SItemInfo enemy in IslandLiving())
                {
                    game.Enemies.Add(Agent(enemy));
                }
                m_Player.Battle = game;
            }
            Client.On_StartIslandGameResult(Error(error));
        }

        /// <summary>The current stage's enemies still standing, in order.</summary>
        private List<SItemInfo> IslandLiving()
        {
            long now = Clock.Unix(m_Now);
            return m_Player.IslandEnemies.FindAll(e => !Player.IslandDead(e, now));
        }

        /// <summary>
        /// An island fight's end: the player's fallen cards are dead until the day's end, the fallen
        /// enemies for good; a win moves the island to the next row and leaves the stage's reward.
        /// </summary>
        private void FinishIsland(BattleGame game, int result, string replayFile)
        {
            List<int> alliesFallen = new List<int>();
            List<int> enemiesFallen = new List<int>();
            bool win = ReplayedPvp(game, result, replayFile, alliesFallen, enemiesFallen) == MY_TEAM;
            // The hired card (after the team) is not the player's: it stays as it was.
            foreach (int place in alliesFallen.FindAll(p => p < m_Player.IslandTeam.Count))
            {
                SItemInfo card = m_Player.FindCard(m_Player.IslandTeam[place]);
                Player.SetProperty(card, Player.ATTR_ISLAND_DEAD, (int)Clock.DayEnd(m_Now));
                m_Player.Touch(m_Player.CardBag, card.slot);
            }
            List<SItemInfo> living = IslandLiving();
            foreach (int place in enemiesFallen)
            {
                Player.SetProperty(living[place], Player.ATTR_ISLAND_DEAD, DEAD_FOR_GOOD);
            }
            if (win && game.MapId == m_Player.IslandLevel)
            {
                List<int> rows = IslandRows();
                m_Player.IslandReward = game.MapId;
                m_Player.IslandLevel = rows[rows.IndexOf(game.MapId) + 1];
                m_Player.IslandEnemies = null;
            }
            m_Player.IslandTeam.Clear();
            SendChanges();
            SendLostIsland();
            Battle.On_GameFinish((byte)(win ? MY_TEAM : ENEMY_TEAM), (sbyte)(win ? Stars(alliesFallen.Count) : 0), 0, 0, new vectorRewardItems());
        }

        /// <summary>
        /// Takes the reward of the stage cleared last: its CoinMin coins and DropItemList items, and
        /// island money (see ISLAND_MONEY_PER_STAGE).
        /// </summary>
        private void GetIslandRewardReq()
        {
            if (m_Player.IslandReward == 0)
            {
                Client.On_GetIslandRewardResult(Error(EServerErrorType.eIsland_RewardHaveGot), new vectorRewardItems());
                return;
            }
            Dictionary<string, string> stage = m_World.Tables["maplist.basic"].Find("Id", m_Player.IslandReward);
            vectorRewardItems rewards = new vectorRewardItems();
            int money = ISLAND_MONEY_PER_STAGE * (IslandRows().IndexOf(m_Player.IslandReward) + 1);
            AddReward(rewards, Player.ITEM_ISLAND_MONEY, money + money * Table.Int(m_Player.VipRow(), "LsReWard") / 100);
            AddReward(rewards, Player.ITEM_COIN, Table.Int(stage, "CoinMin"));
            foreach (string id in stage["DropItemList"].Split(','))
            {
                int itemId;
                if (int.TryParse(id, out itemId))
                {
                    AddReward(rewards, itemId, 1);
                }
            }
            m_Player.IslandReward = 0;
            GainRewards(rewards);
            SendLostIsland();
            Client.On_GetIslandRewardResult(Error(EServerErrorType.eSuccess), rewards);
        }

        /// <summary>The island from its first stage again, every card of the player's alive.</summary>
        private void ResetLostIsland()
        {
            m_Player.CheckIslandDay();
            int price = ChangePrice(CHANGE_ISLAND_RESET, m_Player.IslandResetsToday + 1);
            int error = EServerErrorType.eSuccess;
            if (m_Player.IslandResetsToday >= Table.Int(m_Player.VipRow(), "LsReset"))
            {
                error = EServerErrorType.eLostIsland_CannotReset;
            }
            else if (m_Player.Gold < price)
            {
                error = EServerErrorType.ServerErrorType_GoldNotEnough;
            }
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= price;
                m_Player.IslandResetsToday++;
                m_Player.IslandLevel = IslandRows()[0];
                m_Player.IslandReward = 0;
                m_Player.IslandEnemies = null;
                m_Player.IslandTeam.Clear();
                foreach (SItemInfo card in m_Player.CardBag.iteminfos)
                {
                    if (Player.Property(card, Player.ATTR_ISLAND_DEAD) != 0)
                    {
                        Player.RemoveProperty(card, Player.ATTR_ISLAND_DEAD);
                        m_Player.Touch(m_Player.CardBag, card.slot);
                    }
                }
                SendMoney();
                SendChanges();
                SendLostIsland();
            }
            Client.On_ResetLostIslandResult(Error(error));
        }

        /// <summary>Brings a card dead on the island back, for the day's next revive price.</summary>
        private void ReviveIslandCardReq(int slot)
        {
            m_Player.CheckIslandDay();
            SItemInfo card = m_Player.FindCard(slot);
            int price = ChangePrice(CHANGE_ISLAND_REVIVE, m_Player.IslandRevivesToday + 1);
            int error = EServerErrorType.eSuccess;
            if (card == null || !Player.IslandDead(card, Clock.Unix(m_Now)))
            {
                error = EServerErrorType.eItemError_CardSlot_NoExist;
            }
            else if (m_Player.Gold < price)
            {
                error = EServerErrorType.ServerErrorType_GoldNotEnough;
            }
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= price;
                m_Player.IslandRevivesToday++;
                Player.RemoveProperty(card, Player.ATTR_ISLAND_DEAD);
                m_Player.Touch(m_Player.CardBag, slot);
                SendMoney();
                SendChanges();
                Client.On_UpdateLostIslandReviveNum(m_Player.IslandRevivesToday);
            }
            Client.On_ReviveIslandCardResult(slot, Error(error));
        }

        /// <summary>Leaves the opened stage: the team set is dropped (its enemies stay as they are).</summary>
        private void QuitIslandGame()
        {
            m_Player.IslandTeam.Clear();
            Client.On_QuitIslandGameResult(Error(EServerErrorType.eSuccess));
        }
    }
}
