using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Five-battle: a season a week (Monday to Monday, UTC) from player level
    /// GameEnum.FiveBattleLimit. A run starts from a base score (Fight5.SelectScore) against five
    /// fighters of the arena ladder, those ranked nearest above the player, the weakest first, one
    /// a round (Fight5.FightRound). A fight costs an attack ticket (one back an hour up to
    /// GameEnum.FiveBattleAttackNum; one for GameEnum.FiveBattleHope energy, or all for
    /// GameEnum.FiveBattleGold gold once none are left). A win multiplies the score by the round's
    /// win rate and goes on (a super fight by the super rate); a loss multiplies it by the loss
    /// rate and ends the run, as does the last round's win or giving up where the round allows
    /// it. The run's score then goes to the day's and the season's score and as much five-battle
    /// money. Before a fight the opponent's strongest cards are hidden, one a round after the
    /// first, and shown for Fight5.OpenCard's gold.
    /// </summary>
    public partial class GameSession
    {
        private const int FIGHT5_TICKET_SECONDS = 3600;
        private const int FIGHT5_RANKING_PAGE = 10;
        private const int FIGHT5_CARD_PLACES = 4;
        // Fight5_ClearFight_request_succeed's type: given up, the last round won, a round lost.
        private const int FIGHT5_END_CLEARED = 0;
        private const int FIGHT5_END_WON = 1;
        private const int FIGHT5_END_LOST = 2;

        /// <summary>Unix start of this week's season (Monday 00:00 UTC).</summary>
        private long Fight5SeasonStart()
        {
            DateTime day = m_Now.Date;
            return Clock.Unix(day.AddDays(-(((int)day.DayOfWeek + 6) % 7)));
        }

        /// <summary>The season's times (the prize time is the season itself) and the five-battle money.</summary>
        private void SendFight5Time()
        {
            uint start = (uint)Fight5SeasonStart();
            uint end = start + 7 * 86400;
            Client.On_Fight5_Time(start, end, start, end, m_Player.Fight5Money);
        }

        /// <summary>Brings the season score and the tickets up to now.</summary>
        private void UpdateFight5()
        {
            if (m_Player.Fight5Season != Fight5SeasonStart())
            {
                m_Player.Fight5Season = Fight5SeasonStart();
                m_Player.Fight5SeasonScore = 0;
            }
            long now = Clock.Unix(m_Now);
            if (m_Player.Fight5Tickets >= GameEnum.FiveBattleAttackNum)
            {
                m_Player.Fight5TicketTime = 0;
                return;
            }
            if (m_Player.Fight5TicketTime == 0)
            {
                m_Player.Fight5TicketTime = now + FIGHT5_TICKET_SECONDS;
            }
            while (m_Player.Fight5Tickets < GameEnum.FiveBattleAttackNum && now >= m_Player.Fight5TicketTime)
            {
                m_Player.Fight5Tickets++;
                m_Player.Fight5TicketTime += FIGHT5_TICKET_SECONDS;
            }
            if (m_Player.Fight5Tickets >= GameEnum.FiveBattleAttackNum)
            {
                m_Player.Fight5TicketTime = 0;
            }
        }

        private Fight5_Data Fight5Data()
        {
            UpdateFight5();
            Fight5_Data data = new Fight5_Data();
            data.CurrentRound = m_Player.Fight5Round;
            data.CurrentRoundScore = m_Player.Fight5Score;
            data.CurrentRoundOpenCardWhich = m_Player.Fight5OpenMask;
            data.CurrentRoundOpenCardCount = m_Player.Fight5OpenCount;
            data.SelectScore = m_Player.Fight5BaseScore;
            data.NumberOfAttack = m_Player.Fight5Tickets;
            data.NextRecoverTime = (uint)m_Player.Fight5TicketTime;
            data.Fight5Money = m_Player.Fight5Money;
            data.OverTime = (uint)(Fight5SeasonStart() + 7 * 86400);
            data.TodayScore = m_Player.Fight5TodayScore;
            data.WorldScore = m_Player.Fight5SeasonScore;
            data.TodayRankings = Fight5Rank(Fight5Board(false));
            data.WorldRankings = Fight5Rank(Fight5Board(true));
            if (data.WorldRankings == 0)
            {
                data.WorldRankings = -1;
            }
            foreach (Player opponent in m_Player.Fight5Opponents)
            {
                Fight5_Opponent_Data info = new Fight5_Opponent_Data();
                info.Nickname = opponent.Nickname;
                info.Level = opponent.Level;
                info.DefenseCards = opponent.DefenceTeam();
                info.MaxPower = TeamPower(info.DefenseCards.iteminfos);
                info.PvpRank = opponent.PvpRank;
                info.Fight5TodayRank = Fight5Board(false).IndexOf(opponent) + 1;
                data.OpponentData.Add(info);
            }
            return data;
        }

        /// <summary>The players with a score of the day (or the season), the best first.</summary>
        private List<Player> Fight5Board(bool season)
        {
            List<Player> board = new List<Player>();
            foreach (Player p in m_World.Players)
            {
                if ((season ? (p.Fight5Season == Fight5SeasonStart() ? p.Fight5SeasonScore : 0) : p.Day == m_Now.Date ? p.Fight5TodayScore : 0) > 0)
                {
                    board.Add(p);
                }
            }
            board.Sort((a, b) => season ? b.Fight5SeasonScore.CompareTo(a.Fight5SeasonScore) : b.Fight5TodayScore.CompareTo(a.Fight5TodayScore));
            return board;
        }

        /// <summary>The player's place on a board; 0 when not on it.</summary>
        private int Fight5Rank(List<Player> board)
        {
            return board.IndexOf(m_Player) + 1;
        }

        private void Fight5_Data_request()
        {
            Client.On_Fight5_Data_request_succeed(Fight5Data());
        }

        /// <summary>Starts a run from a base score of Fight5.SelectScore, its opponents chosen now.</summary>
        private void Fight5_SelectBaseScore_request(int SelectScoreId)
        {
            Fing5SelectScoreData row = null;
            int error = m_Player.Level < GameEnum.FiveBattleLimit ? EServerErrorType.eFight5_NotOpen
                : m_Player.Fight5Round != 0 ? EServerErrorType.eFight5_CurrentRoundNotOver
                : !DataManager.Instance.Fing5SelectScoreData.TryGetValue(SelectScoreId, out row) ? EServerErrorType.eFight5_ConfigError
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_Fight5_SelectBaseScore_request_failed(Error(error));
                return;
            }
            List<Player> opponents = Fight5Opponents();
            if (opponents.Count < DataManager.Instance.Fing5FightRoundData.Count)
            {
                Client.On_Fight5_SelectBaseScore_request_failed(Error(EServerErrorType.eFight5_SearchOpponentFailed));
                return;
            }
            m_Player.Fight5Opponents.Clear();
            m_Player.Fight5Opponents.AddRange(opponents);
            m_Player.Fight5Round = 1;
            m_Player.Fight5BaseScore = row.Score;
            m_Player.Fight5Score = row.Score;
            m_Player.Fight5OpenMask = 0;
            m_Player.Fight5OpenCount = 0;
            Client.On_Fight5_SelectBaseScore_request_succeed(0, Fight5Data());
        }

        /// <summary>The fighters ranked nearest above the player on the arena ladder (then below), as many as there are rounds, the weakest (lowest ranked) first.</summary>
        private List<Player> Fight5Opponents()
        {
            m_World.JoinArena(m_Player);
            List<Player> ladder = m_World.Ladder;
            int rounds = DataManager.Instance.Fing5FightRoundData.Count;
            List<Player> opponents = new List<Player>();
            for (int i = m_Player.PvpRank - 2; i >= 0 && opponents.Count < rounds; i--)
            {
                opponents.Add(ladder[i]);
            }
            for (int i = m_Player.PvpRank; i < ladder.Count && opponents.Count < rounds; i++)
            {
                opponents.Add(ladder[i]);
            }
            opponents.Sort((a, b) => b.PvpRank.CompareTo(a.PvpRank));
            return opponents;
        }

        /// <summary>A round's fight: a ticket is spent; a super fight only where the round has one.</summary>
        private void Fight5_StartFight_request(Fight5_FightType fightType, vectorFight5_StartAttackCardInfo attackCards)
        {
            UpdateFight5();
            List<SItemInfo> cards = new List<SItemInfo>();
            foreach (Fight5_StartAttackCardInfo chosen in attackCards)
            {
                SItemInfo card = Player.FindItem(m_Player.CardBag, chosen.Slot);
                if (chosen.BagId == GameEnum.BAG_CARD && card != null && !cards.Contains(card) && cards.Count < GameEnum.TeamMaxNum)
                {
                    cards.Add(card);
                }
            }
            Fing5FightRoundData round;
            DataManager.Instance.Fing5FightRoundData.TryGetValue(m_Player.Fight5Round, out round);
            int error = round == null || m_Player.Fight5Opponents.Count < m_Player.Fight5Round ? EServerErrorType.eFight5_NotStartNewRound
                : fightType.Get() != SelectFighType.Normal_Fight && !round.HasSuperFight ? EServerErrorType.eFight5_ThisRoundCanNotSuperFight
                : m_Player.Fight5Tickets <= 0 ? EServerErrorType.eFight5_NumberOfAttackNotEnought
                : cards.Count == 0 ? EServerErrorType.eFight5_NoSelectFightCard
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_Fight5_StartFight_request_failed(Error(error));
                return;
            }
            ArenaGame game = new ArenaGame();
            game.GameType = EGameType.eGameType_Fight5_Pvp;
            game.FightType = fightType.Get();
            game.Opponent = m_Player.Fight5Opponents[m_Player.Fight5Round - 1];
            foreach (SItemInfo card in cards)
            {
                game.Allies.Add(Agent(card));
            }
            foreach (SItemInfo card in game.Opponent.DefenceTeam().iteminfos)
            {
                game.Enemies.Add(Agent(card));
            }
            m_Player.Battle = game;
            m_Player.Fight5Tickets--;
            UpdateFight5();
            Client.On_Fight5_FightCount_Notify(m_Player.Fight5Tickets, (uint)m_Player.Fight5TicketTime);
            Client.On_Fight5_StartFight_request_succeed(fightType, m_Player.Fight5Round);
        }

        private void StartFight5(BattleGame battle)
        {
            ArenaGame game = (ArenaGame)battle;
            Battle.On_StartFight5Pvp(new Fight5_FightType(game.FightType), game.Allies, game.Enemies, BattleData(0));
        }

        /// <summary>A round's end as its replay plays: the score by the round's rate; the run goes on after a win before the last round.</summary>
        private void FinishFight5(BattleGame battle, int result, string replayFile)
        {
            ArenaGame game = (ArenaGame)battle;
            int winner = ReplayedPvp(game, result, replayFile, new List<int>(), new List<int>());
            Fing5FightRoundData round = DataManager.Instance.Fing5FightRoundData[m_Player.Fight5Round];
            bool super = game.FightType != SelectFighType.Normal_Fight;
            int before = m_Player.Fight5Score;
            if (winner == MY_TEAM)
            {
                m_Player.Fight5Score = (int)(before * (super ? round.SuperFightWin : round.NormalFightWin));
                bool last = m_Player.Fight5Round == DataManager.Instance.Fing5FightRoundData.Count;
                if (!last)
                {
                    m_Player.Fight5Round++;
                    m_Player.Fight5OpenMask = 0;
                    m_Player.Fight5OpenCount = 0;
                }
                Client.On_Fight5_FightWin(m_Player.Fight5Round, before, m_Player.Fight5Score);
                if (last)
                {
                    EndFight5Run(FIGHT5_END_WON);
                }
            }
            else
            {
                m_Player.Fight5Score = (int)(before * (super ? round.SuperFightLost : round.NormalFightLost));
                Client.On_Fight5_FightLose(m_Player.Fight5Round, before, m_Player.Fight5Score);
                EndFight5Run(FIGHT5_END_LOST);
            }
            Battle.On_GameFinish((byte)winner, 0, 0, 0, new vectorRewardItems());
        }

        /// <summary>Ends the run: its score goes to the day's and the season's score and as much five-battle money.</summary>
        private void EndFight5Run(int how)
        {
            UpdateFight5();
            m_Player.Fight5TodayScore += m_Player.Fight5Score;
            m_Player.Fight5SeasonScore += m_Player.Fight5Score;
            m_Player.Fight5Money += m_Player.Fight5Score;
            m_Player.Fight5Round = 0;
            m_Player.Fight5Score = 0;
            m_Player.Fight5BaseScore = 0;
            m_Player.Fight5OpenMask = 0;
            m_Player.Fight5OpenCount = 0;
            m_Player.Fight5Opponents.Clear();
            Client.On_Fight5_Money_Update(m_Player.Fight5Money);
            Client.On_Fight5_ClearFight_request_succeed(how, Fight5Data());
        }

        /// <summary>Gives up the run where the round allows it (Fight5.FightRound's Clear), keeping the score.</summary>
        private void Fight5_ClearFight_request()
        {
            Fing5FightRoundData round;
            int error = !DataManager.Instance.Fing5FightRoundData.TryGetValue(m_Player.Fight5Round, out round) ? EServerErrorType.eFight5_NotStartNewRound
                : !round.Clear ? EServerErrorType.eFight5_ThisRoundCanNotClear
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_Fight5_ClearFight_request_failed(Error(error));
                return;
            }
            EndFight5Run(FIGHT5_END_CLEARED);
        }

        /// <summary>Shows one of the round opponent's hidden cards (a place 0 to 3) for Fight5.OpenCard's gold of the round's next card shown.</summary>
        private void Fight5_OpenCard_request(int CardPostion)
        {
            Fing5OpenCardData price;
            DataManager.Instance.Fing5OpenCardData.TryGetValue(m_Player.Fight5OpenCount + 1, out price);
            uint bit = CardPostion >= 0 && CardPostion < FIGHT5_CARD_PLACES ? 1u << CardPostion : 0;
            int error = m_Player.Fight5Round == 0 ? EServerErrorType.eFight5_NotStartNewRound
                : bit == 0 || (m_Player.Fight5OpenMask & bit) != 0 || m_Player.Fight5OpenCount >= m_Player.Fight5Round - 1 || price == null ? EServerErrorType.eFight5_ThisRoundCanNotOpenMoreCard
                : m_Player.Gold < price.Gold ? EServerErrorType.eFight5_GoldNotEnought
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_Fight5_OpenCard_request_failed(Error(error));
                return;
            }
            m_Player.Gold -= price.Gold;
            m_Player.Fight5OpenMask |= bit;
            m_Player.Fight5OpenCount++;
            SendMoney();
            Client.On_Fight5_OpenCard_request_succeed(CardPostion);
        }

        /// <summary>A ticket for GameEnum.FiveBattleHope energy.</summary>
        private void Fight5_UseHopeExchangeAttackCount_request()
        {
            UpdateFight5();
            m_Player.UpdateEnergy(m_Now);
            int error = m_Player.Fight5Tickets >= GameEnum.FiveBattleAttackNum ? EServerErrorType.eFight5_NumberOfAttackEnought
                : m_Player.Energy < GameEnum.FiveBattleHope ? EServerErrorType.eFight5_HopeNotEnought
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_Fight5_UseHopeExchangeAttackCount_request_failed(Error(error));
                return;
            }
            m_Player.Energy -= GameEnum.FiveBattleHope;
            m_Player.Fight5Tickets++;
            UpdateFight5();
            SendEnergy();
            Client.On_Fight5_UseHopeExchangeAttackCount_request_succeed(m_Player.Fight5Tickets, (uint)m_Player.Fight5TicketTime);
        }

        /// <summary>All tickets back for GameEnum.FiveBattleGold gold, once none are left.</summary>
        private void Fight5_BuyFightCount_request()
        {
            UpdateFight5();
            int error = m_Player.Fight5Tickets > 0 ? EServerErrorType.eFight5_NumberOfAttackNotEmpty
                : m_Player.Gold < GameEnum.FiveBattleGold ? EServerErrorType.eFight5_GoldNotEnought
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_Fight5_BuyFightCount_request_failed(Error(error));
                return;
            }
            m_Player.Gold -= GameEnum.FiveBattleGold;
            m_Player.Fight5Tickets = GameEnum.FiveBattleAttackNum;
            UpdateFight5();
            SendMoney();
            Client.On_Fight5_BuyFightCount_request_succeed(m_Player.Fight5Tickets, (uint)m_Player.Fight5TicketTime);
        }

        private void Fight5_GetTodayRankings_request(int rankStart)
        {
            Client.On_Fight5_GetTodayRankings_request_succeed(Fight5Page(false, rankStart));
        }

        private void Fight5_GetWorldRankings_request(int rankStart)
        {
            Client.On_Fight5_GetWorldRankings_request_succeed(Fight5Page(true, rankStart));
        }

        /// <summary>A page of a board from a rank (from 1).</summary>
        private vectorFight5_RankingsList Fight5Page(bool season, int rankStart)
        {
            UpdateFight5();
            List<Player> board = Fight5Board(season);
            vectorFight5_RankingsList page = new vectorFight5_RankingsList();
            for (int rank = Math.Max(1, rankStart); rank <= board.Count && page.Count < FIGHT5_RANKING_PAGE; rank++)
            {
                Fight5_RankingsData row = new Fight5_RankingsData();
                row.Rank = rank;
                row.Nickname = board[rank - 1].Nickname;
                row.Level = board[rank - 1].Level;
                row.Score = season ? board[rank - 1].Fight5SeasonScore : board[rank - 1].Fight5TodayScore;
                page.Add(row);
            }
            return page;
        }

        /// <summary>The player's places and scores of the season and the day (a season place of -1: none).</summary>
        private void Fight5_RefreshRankings_request()
        {
            UpdateFight5();
            int season = Fight5Rank(Fight5Board(true));
            Client.On_Fight5_RefreshRankings_request_succeed(season == 0 ? -1 : season, m_Player.Fight5SeasonScore, Fight5Rank(Fight5Board(false)), m_Player.Fight5TodayScore);
        }
    }
}
