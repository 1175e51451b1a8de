using System;
using System.Collections.Generic;
using LogicModule;

namespace GameServer
{
    /// <summary>
    /// The arena (World.Arena: the ladder of players and the server's guards). A player enters the
    /// ladder at the bottom on first looking for opponents, is offered the fighters ranked just above (three at a time, the next
    /// three on each change), and fights one with a try of the day (GameEnum.PVPAttackNum, more
    /// bought with gold) after the cooldown of the last fight. A win over a better rank swaps the
    /// two ranks. The rank brings arena money by the hour. Each fight leaves an attack report with
    /// its replay for the attacker and a defence report for the defender, who may challenge back.
    /// </summary>
    public partial class GameSession
    {
        private const int ARENA_OFFERED = 3;
        private const int ARENA_COOLDOWN_SECONDS = 10 * 60;
        /// <summary>Arena money a won fight brings.</summary>
        private const int ARENA_WIN_MONEY = 10;
        /// <summary>Arena money an hour at rank 1; one less for each rank below, at least one.</summary>
        private const int ARENA_TOP_HOURLY = 50;
        private const int HOUR = 3600;
        /// <summary>conversionnum.change type of the arena tries bought.</summary>
        private const int CHANGE_PVP_TRIES = 2;

        private void RequestPvPRank()
        {
            SendPvpRank();
        }

        /// <summary>The rank (0 before the first look for opponents), the reward gathered (in hundredths) and the reward an hour.</summary>
        private void SendPvpRank()
        {
            GatherArenaReward(m_Player);
            Client.On_RequestPvPRankResult(m_Player.PvpRank, (int)(m_Player.ArenaReward * 100 / HOUR), HourlyArenaMoney(m_Player.PvpRank));
        }

        /// <summary>Arena money an hour at a rank; none off the ladder (rank 0).</summary>
        private static int HourlyArenaMoney(int rank)
        {
            return rank == 0 ? 0 : Math.Max(1, ARENA_TOP_HOURLY + 1 - rank);
        }

        /// <summary>Adds the rank's reward since the last count (ArenaReward counts arena money times seconds).</summary>
        private void GatherArenaReward(Player player)
        {
            long now = Clock.Unix(m_Now);
            if (player.ArenaRewardTime != 0)
            {
                player.ArenaReward += (now - player.ArenaRewardTime) * HourlyArenaMoney(player.PvpRank);
            }
            player.ArenaRewardTime = now;
        }

        /// <summary>Takes the whole arena money gathered by the rank; the part of one stays.</summary>
        private void GetPvpRankRward()
        {
            GatherArenaReward(m_Player);
            int money = (int)(m_Player.ArenaReward / HOUR);
            if (money == 0)
            {
                Client.On_GetPvpRankRwardResult(Error(EServerErrorType.eDayRewardError_NotComplete));
                return;
            }
            m_Player.ArenaReward -= money * HOUR;
            m_Player.PvpMoney += money;
            Client.On_UpdatePvpMoney((uint)m_Player.PvpMoney);
            SendPvpRank();
            Client.On_GetPvpRankRwardResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>Why an arena fight can't begin now; eSuccess when it can.</summary>
        private int ArenaError()
        {
            if (m_Player.PvpLeftNum <= 0)
            {
                return EServerErrorType.eGS_LessPvPLeftNum;
            }
            if (m_Player.PvpNextTime > Clock.Unix(m_Now))
            {
                return EServerErrorType.eItemError_PVPCOOLDOWNTIME;
            }
            return EServerErrorType.eSuccess;
        }

        /// <summary>Enters the arena's choosing of an opponent: the offers start again from the nearest.</summary>
        private void CreatePvPGame()
        {
            int error = ArenaError();
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.ArenaOfferStart = 0;
            }
            Client.On_CreatePvPGameResult(Error(error));
        }

        /// <summary>
        /// Offers the next three of the fighters ranked above the player, nearest first (the ones
        /// below for rank 1), going round again after the last.
        /// </summary>
        private void RequestPvPOpponent()
        {
            m_World.JoinArena(m_Player);
            List<Player> ladder = m_World.Ladder;
            int rank = m_Player.PvpRank;
            List<Player> candidates = new List<Player>();
            for (int i = rank - 2; i >= 0; i--)
            {
                candidates.Add(ladder[i]);
            }
            for (int i = rank; candidates.Count == 0 && i < ladder.Count; i++)
            {
                candidates.Add(ladder[i]);
            }
            if (candidates.Count == 0)
            {
                Client.On_RequestPvPOpponentFailed(Error(EServerErrorType.eGS_NOOpponent));
                return;
            }
            if (m_Player.ArenaOfferStart >= candidates.Count)
            {
                m_Player.ArenaOfferStart = 0;
            }
            m_Player.ArenaOpponents.Clear();
            vectoPvPOpponentInfos offers = new vectoPvPOpponentInfos();
            for (int i = m_Player.ArenaOfferStart; i < candidates.Count && m_Player.ArenaOpponents.Count < ARENA_OFFERED; i++)
            {
                m_Player.ArenaOpponents.Add(candidates[i]);
                offers.Add(OpponentInfo(candidates[i]));
            }
            m_Player.ArenaOfferStart += ARENA_OFFERED;
            Client.On_RequestPvPOpponentOK(offers);
        }

        /// <summary>An opponent as the client lists it; its account is its nickname, which StartPvPGame names.</summary>
        private static SPvPOpponentInfo OpponentInfo(Player fighter)
        {
            SPvPOpponentInfo info = new SPvPOpponentInfo();
            info.account = fighter.Nickname;
            info.nickname = fighter.Nickname;
            info.level = fighter.Level;
            info.pvpRank = fighter.PvpRank;
            info.guildName = fighter.Guild != null ? fighter.Guild.Name : string.Empty;
            info.defBag = fighter.DefenceTeam();
            return info;
        }

        private void QuitPvPGame()
        {
            m_Player.ArenaOpponents.Clear();
            Client.On_QuitPvPGameResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>The cards of the card bag chosen for the next arena fight (helpers from friends are not taken).</summary>
        private void SetPvPAttackCard(bool flg, vectorPvPAttackCard cardList, vectorSPvPFriendCard friendcardList)
        {
            List<SItemInfo> cards = ChosenCards(cardList);
            if (cards.Count == 0)
            {
                Client.On_SetPvPAttackCardFailed(flg, Error(EServerErrorType.eGS_CardNotmatch));
                return;
            }
            m_Player.ArenaAttackCards.Clear();
            m_Player.ArenaAttackCards.AddRange(cards);
            Client.On_SetPvPAttackCardOK(flg, cardList, friendcardList);
        }

        /// <summary>The cards of the card bag a battle request names, each once, at most a team's worth.</summary>
        private List<SItemInfo> ChosenCards(vectorPvPAttackCard chosenCards)
        {
            List<SItemInfo> cards = new List<SItemInfo>();
            foreach (SPvPAttackCard chosen in chosenCards)
            {
                SItemInfo card = Player.FindItem(m_Player.CardBag, (int)chosen.slot);
                if (chosen.bagID == GameEnum.BAG_CARD && card != null && !cards.Contains(card) && cards.Count < GameEnum.TeamMaxNum)
                {
                    cards.Add(card);
                }
            }
            return cards;
        }

        /// <summary>Starts the fight with an opponent offered: a try is spent and the cooldown begins.</summary>
        private void StartPvPGame(string nickname)
        {
            Player opponent = m_Player.ArenaOpponents.Find(p => string.Equals(p.Nickname, nickname, StringComparison.OrdinalIgnoreCase));
            int error = ArenaError();
            if (opponent == null)
            {
                error = EServerErrorType.eGS_NOOpponent;
            }
            else if (m_Player.ArenaAttackCards.Count == 0)
            {
                error = EServerErrorType.eGS_CardNotmatch;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_StartPvPGameResult(Error(error));
                return;
            }
            ArenaGame game = new ArenaGame();
            game.GameType = EGameType.eGameType_PvP;
            game.Opponent = opponent;
            foreach (SItemInfo card in m_Player.ArenaAttackCards)
            {
                game.Allies.Add(Agent(card));
            }
            foreach (SItemInfo card in opponent.DefenceTeam().iteminfos)
            {
                game.Enemies.Add(Agent(card));
            }
            m_Player.Battle = game;
            m_Player.ArenaOpponents.Clear();
            m_Player.PvpLeftNum--;
            m_Player.PvpNextTime = Clock.Unix(m_Now) + ARENA_COOLDOWN_SECONDS;
            Client.On_UpdatePvpLeftNum(m_Player.PvpLeftNum);
            Client.On_UpdatePvpLeftTime((int)m_Player.PvpNextTime);
            Client.On_StartPvPGameResult(Error(EServerErrorType.eSuccess));
        }

        private void StartArena(BattleGame game)
        {
            Battle.On_StartPvP(game.Allies, game.Enemies, BattleData(0));
        }

        /// <summary>
        /// An arena fight's end, as its replay plays: a win over a better rank swaps the ranks and
        /// brings ARENA_WIN_MONEY; both sides get their report.
        /// </summary>
        private void FinishArena(BattleGame battle, int result, string replayFile)
        {
            ArenaGame game = (ArenaGame)battle;
            int winner = ReplayedPvp(game, result, replayFile, new List<int>(), new List<int>());
            vectorRewardItems rewards = new vectorRewardItems();
            if (winner == MY_TEAM)
            {
                GatherArenaReward(m_Player);
                GatherArenaReward(game.Opponent);
                if (game.Opponent.PvpRank < m_Player.PvpRank)
                {
                    m_World.SwapRanks(m_Player, game.Opponent);
                }
                AddReward(rewards, Player.ITEM_ARENA_MONEY, ARENA_WIN_MONEY);
                GainRewards(rewards);
                Client.On_UpdatePvpMoney((uint)m_Player.PvpMoney);
            }
            RecordBattle(m_Player, game.Opponent, game.Allies, game.Enemies, replayFile, false, winner == MY_TEAM);
            TrackMission(GameEnum.MissionTrackType_PVP, 1);
            SendPvpRank();
            Battle.On_GameFinish((byte)winner, 0, 0, 0, rewards);
        }

        /// <summary>
        /// Keeps a fight of one player's team against another's (the arena, or a mine when isMine):
        /// the attacker gets an attack report, the defender a defence report (each at once when
        /// online), both with the replay.
        /// </summary>
        private void RecordBattle(Player attacker, Player defender, vectorAgentInfos attackCards, vectorAgentInfos defCards, string replayFile, bool isMine, bool attackerWon)
        {
            long id = m_World.NewReportId();
            BattleReport attack = NewReport(id, defender, attackCards, defCards, replayFile, isMine, attackerWon);
            BattleReport defence = NewReport(id, attacker, attackCards, defCards, replayFile, isMine, attackerWon);
            KeepReport(attacker, attacker.AttackReports, attack, c => c.On_UpdateAttackBattlefieldReport(attack.Report), c => c.On_DelAttackBattlefieldReport(attacker.AttackReports[0].Report.id));
            KeepReport(defender, defender.DefenceReports, defence, c => c.On_UpdateDefenceBattlefieldReport(defence.Report), c => c.On_DelDefenceBattlefieldReport(defender.DefenceReports[0].Report.id));
        }

        private BattleReport NewReport(long id, Player other, vectorAgentInfos attackCards, vectorAgentInfos defCards, string replayFile, bool isMine, bool attackerWon)
        {
            BattleReport report = new BattleReport();
            report.Report = new SBattlefieldReport();
            report.Report.id = id;
            report.Report.isMine = isMine;
            report.Report.flag = attackerWon ? BattleReport.FLAG_WON : 0;
            report.Report.fighttime = Clock.Unix(m_Now);
            report.Report.attackCards = attackCards;
            report.Report.defCards = defCards;
            report.Replay = replayFile;
            report.Other = other;
            return report;
        }

        /// <summary>Adds a report, the oldest going past REPORTS_KEPT; the owner, when online, hears of both.</summary>
        private void KeepReport(Player owner, List<BattleReport> reports, BattleReport report, Action<ProtocolGame_ICallbackReceiver> added, Action<ProtocolGame_ICallbackReceiver> dropped)
        {
            GameSession session = m_World.SessionOf(owner);
            while (reports.Count >= Player.REPORTS_KEPT)
            {
                if (session != null)
                {
                    dropped(session.Client);
                }
                reports.RemoveAt(0);
            }
            reports.Add(report);
            if (session != null)
            {
                added(session.Client);
            }
        }

        private BattleReport FindReport(long id, bool attack)
        {
            return (attack ? m_Player.AttackReports : m_Player.DefenceReports).Find(r => r.Report.id == id);
        }

        private void ReadBattlefieldReport(long id, bool attack)
        {
            BattleReport report = FindReport(id, attack);
            if (report == null)
            {
                Client.On_ReadBattlefieldReportResult(Error(EServerErrorType.eGS_Report_NoExist), id, attack);
                return;
            }
            report.Report.flag |= BattlefieldReportFlag.Read;
            Client.On_ReadBattlefieldReportResult(Error(EServerErrorType.eSuccess), id, attack);
        }

        /// <summary>A report's fight to watch again: the report, the replay the fight sent, no battle changes.</summary>
        private void RequestBattlefieldReplyInfo(long id, bool attack)
        {
            BattleReport report = FindReport(id, attack);
            if (report == null || string.IsNullOrEmpty(report.Replay))
            {
                Client.On_RequestBattlefieldReplyInfoFailed(Error(EServerErrorType.eReplayBattleError_NoExist));
                return;
            }
            SBattlefieldReplyInfo info = new SBattlefieldReplyInfo();
            info.report = report.Report;
            info.replayFile = report.Replay;
            info.battleChangeMap = new mapIntInt();
            Client.On_RequestBattlefieldReplyInfoOK(info);
        }

        /// <summary>Challenging back the attacker of a defence report, once: it joins the opponents the player may start a fight with.</summary>
        private void RevengePvPOpponent(long reportID)
        {
            BattleReport report = FindReport(reportID, false);
            int error = report == null || report.Report.isMine || !m_World.Ladder.Contains(report.Other) ? EServerErrorType.eRevengePvPError_NobattleReport
                : (report.Report.flag & BattleReport.FLAG_REVENGED) != 0 ? EServerErrorType.eRevengePvPError_AlreadyRevenge
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_RevengePvPOpponentFailed(Error(error));
                return;
            }
            report.Report.flag |= BattleReport.FLAG_REVENGED;
            if (!m_Player.ArenaOpponents.Contains(report.Other))
            {
                m_Player.ArenaOpponents.Add(report.Other);
            }
            Client.On_UpdateDefenceBattlefieldReportState(reportID, report.Report.flag);
            Client.On_RevengePvPOpponentOK(OpponentInfo(report.Other));
        }

        /// <summary>Clears the cooldown for GameEnum.PVPResetCoolDownGold gold.</summary>
        private void SkipPvPCooldownRequest()
        {
            long now = Clock.Unix(m_Now);
            int error = m_Player.PvpNextTime <= now ? EServerErrorType.eItemError_NoPVPCOOLDOWN
                : m_Player.Gold < GameEnum.PVPResetCoolDownGold ? EServerErrorType.eGS_LessMoney_Gold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= GameEnum.PVPResetCoolDownGold;
                m_Player.PvpNextTime = now;
                SendMoney();
            }
            Client.On_SkipPvPCooldownResult(Error(error), (int)m_Player.PvpNextTime);
        }

        /// <summary>
        /// Buys a day's tries again (GameEnum.PVPAttackNum more): as many times a day as the VIP
        /// level's ArenaAttackNum, the n-th at conversionnum.change's type 2 price for n.
        /// </summary>
        private void BuyPvpNum(int num)
        {
            int buys = Table.Int(m_Player.VipRow(), "ArenaAttackNum");
            int price = ChangePrice(CHANGE_PVP_TRIES, m_Player.PvpBuys + 1);
            int error = buys != UNLIMITED && m_Player.PvpBuys >= buys ? EServerErrorType.eCannotBuyMore
                : m_Player.Gold < price ? EServerErrorType.eGS_LessMoney_Gold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= price;
                m_Player.PvpBuys++;
                m_Player.PvpLeftNum += GameEnum.PVPAttackNum;
                SendMoney();
            }
            Client.On_BuyPvpNumResult(m_Player.PvpLeftNum, Error(error));
        }

        /// <summary>The ladder's ranks begin to end (from 1); a fighter's score is its defence team's power.</summary>
        private void RequestPvPLeaderboard(ELeaderboardType leaderboardType, int begin, int end)
        {
            List<Player> ladder = m_World.Ladder;
            if (begin < 1 || end < begin)
            {
                Client.On_RequestPvPLeaderboardFailed(leaderboardType, Error(EServerErrorType.eLeaderboardError_Param));
                return;
            }
            vectorPvPLeaderBoardInfos board = new vectorPvPLeaderBoardInfos();
            for (int rank = begin; rank <= end && rank <= ladder.Count; rank++)
            {
                SPvPLeaderBoardInfo row = new SPvPLeaderBoardInfo();
                row.rank = rank;
                row.nickname = ladder[rank - 1].Nickname;
                row.level = ladder[rank - 1].Level;
                row.score = TeamPower(ladder[rank - 1].DefenceTeam().iteminfos);
                board.Add(row);
            }
            Client.On_RequestPvPLeaderboardOK(leaderboardType, board);
        }

        /// <summary>The power of cards as the client counts it (CardInfo.Power).</summary>
        private static int TeamPower(vectorItemInfos cards)
        {
            int power = 0;
            foreach (SItemInfo card in cards)
            {
                power += new CardInfo(card, GameEnum.BAG_CARD).Power;
            }
            return power;
        }

        /// <summary>A fighter's guild and defence team (for either ladder); an empty team for a name not on the ladder.</summary>
        private void GetLeaderboardDetailInfo(string nickname, ECardArrayType cardArrayType)
        {
            Player fighter = m_World.FindFighter(nickname);
            SLeaderBoardDetailInfo info = new SLeaderBoardDetailInfo();
            info.cardArray = fighter != null ? fighter.DefenceTeam() : new SDefCardArrayInfo();
            info.guildName = fighter != null && fighter.Guild != null ? fighter.Guild.Name : string.Empty;
            Client.On_GetLeaderboardDetailInfoResult(info);
        }

        /// <summary>What a login brings of the battle modes: the arena cooldown and reports, the boss drop chosen, the five-battle season.</summary>
        private void SendBattleModes()
        {
            Client.On_UpdatePvpLeftTime((int)m_Player.PvpNextTime);
            vectorBattlefieldReports attacks = new vectorBattlefieldReports();
            vectorBattlefieldReports defences = new vectorBattlefieldReports();
            m_Player.AttackReports.ForEach(r => attacks.Add(r.Report));
            m_Player.DefenceReports.ForEach(r => defences.Add(r.Report));
            Client.On_UpdateAttackBattlefieldReportList(attacks);
            Client.On_UpdateDefenceBattlefieldReportList(defences);
            Client.On_UpdateBossRewardIndex(m_Player.BossRewardIndex);
            SendFight5Time();
        }

        /// <summary>
        /// Runs a replay from the set-up the create action makes, with the team that won (-1 if it
        /// doesn't end); null if it can't be loaded or fails.
        /// </summary>
        private MainGame PlayReplay(string replayFile, Action<MainGame> create, out int winTeam)
        {
            MainGame logic = new MainGame();
            int winner = -1;
            logic.onGameEnd += team => winner = team;
            winTeam = -1;
            try
            {
                if (!logic.replay.LoadReplayByBase64(replayFile))
                {
                    return null;
                }
                create(logic);
                logic.StartGame();
                while (!logic.gameEnd && logic.frameId <= logic.timeLimit + REPLAY_SPARE_FRAMES)
                {
                    logic.Update();
                }
            }
            catch (Exception e)
            {
                Log("FinishBattle: the replay fails (" + e.Message + ")");
                return null;
            }
            winTeam = winner;
            return logic;
        }
    }
}
