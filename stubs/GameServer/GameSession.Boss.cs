using System;
using System.Collections.Generic;
using LogicModule;

namespace GameServer
{
    /// <summary>
    /// The world boss (World.Boss): its attacks (a try of the day each, the VIP level's RaidbossNum,
    /// more bought with gold; a double attack costs GameEnum.DoubelEngageCost gold and its damage
    /// counts twice), what the damage brings (boss money, and the drop the player chose for the
    /// one who fells it), its player and guild rankings. And the elite boss: one a day calls itself
    /// on a player's level map from GameEnum.OPEN_EliteBoss_LEVEL (the monster.Basic boss with weak
    /// points that is not a raid boss), listed with its ranking (the client has no attack for it).
    /// The fights with a guild's boss (GameSession.GuildEvents) are played and ranked here too.
    /// </summary>
    public partial class GameSession
    {
        /// <summary>Damage that brings one boss money.</summary>
        private const int BOSS_MONEY_DAMAGE = 100;
        private const int DOUBLE_DAMAGE = 2;
        /// <summary>conversionnum.change type of the boss tries bought.</summary>
        private const int CHANGE_BOSS_TRIES = 3;
        /// <summary>What each cheer for a guild boss takes off its attack (a fraction; GuWuDelegate allows 100 cheers).</summary>
        private const float INSPIRE_ATK_SUB = 0.01f;

        private void GetBossList()
        {
            Client.On_GetBossListResult(m_World.WorldBoss(m_Now), m_World.NextWorldBoss(m_Now));
        }

        /// <summary>The world boss of today or tomorrow, or the player's elite boss, that a request names; null for none (a guild boss).</summary>
        private SBossInfo OtherBoss(long bossDBID)
        {
            SBossInfo today = m_World.WorldBoss(m_Now);
            SBossInfo tomorrow = m_World.NextWorldBoss(m_Now);
            return today.dbID == bossDBID ? today : tomorrow.dbID == bossDBID ? tomorrow
                : m_Player.EliteBoss != null && m_Player.EliteBoss.dbID == bossDBID ? m_Player.EliteBoss : null;
        }

        /// <summary>
        /// An attack on today's world boss while it stands: a try, and the gold of a double attack,
        /// are spent and the battle is set up (an elite boss can't be attacked here). False, and
        /// nothing done, for a boss not of this file.
        /// </summary>
        private bool KillWorldBoss(long bossDBID, EBossAttackType bossAttackType, vectorPvPAttackCard attackCardList)
        {
            SBossInfo boss = OtherBoss(bossDBID);
            if (boss == null)
            {
                return false;
            }
            List<SItemInfo> cards = ChosenCards(attackCardList);
            bool isDouble = bossAttackType.Get() == EBossAttackType.CHA_EBossAttackType_BossDoubleAttak;
            long now = Clock.Unix(m_Now);
            int error = boss.bossType.Get() == EBossType.EBT_Elite ? EServerErrorType.eBoss_TypeError
                : boss.leftHP <= 0 || now < boss.startTime || now >= boss.endTime ? EServerErrorType.eBoss_NotExist
                : m_Player.BossLeftNum <= 0 ? EServerErrorType.eBoss_LessAttackNumber
                : cards.Count == 0 ? EServerErrorType.eGS_CardNotmatch
                : isDouble && m_Player.Gold < GameEnum.DoubelEngageCost ? EServerErrorType.ESET_NotEnoughGold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                BossBattle(boss, null, bossAttackType.Get(), cards);
                m_Player.BossLeftNum--;
                if (isDouble)
                {
                    m_Player.Gold -= GameEnum.DoubelEngageCost;
                    SendMoney();
                }
                Client.On_UpdateBossLeftNum(m_Player.BossLeftNum);
            }
            Client.On_KillBossResult(bossDBID, Error(error), bossAttackType);
            return true;
        }

        /// <summary>
        /// Sets up a fight with a world boss, or a guild's boss (guild not null; the members' cheers
        /// each take INSPIRE_ATK_SUB off its attack). The client plays both as EGT_Boss, which is
        /// eGameType_WorldBoss, so both start and finish below.
        /// </summary>
        private void BossBattle(SBossInfo boss, Guild guild, int attackType, List<SItemInfo> cards)
        {
            BossGame game = new BossGame();
            game.GameType = EGameType.eGameType_WorldBoss;
            game.MapId = boss.bossID;
            game.Boss = boss;
            game.Guild = guild;
            game.StartHealth = boss.leftHP;
            game.AttackType = attackType;
            game.Enhance = guild == null ? 0f : -boss.totalInspireNum * INSPIRE_ATK_SUB;
            foreach (SItemInfo card in cards)
            {
                game.Allies.Add(Agent(card));
            }
            m_Player.Battle = game;
        }

        /// <summary>Each player's damage to the fight's boss: the world's board, or the guild's for its boss.</summary>
        private Dictionary<Player, long> BossBoard(BossGame game)
        {
            return game.Guild != null ? game.Guild.BossDamage : m_World.BossDamage(game.Boss.dbID);
        }

        private void StartWorldBoss(BattleGame battle)
        {
            BossGame game = (BossGame)battle;
            SAgentInfo boss = new SAgentInfo();
            boss.cardID = game.Boss.bossID;
            boss.level = Table.Int(m_World.Tables["monster.Basic"].Find("Id", game.Boss.bossID), "Level");
            long done;
            BossBoard(game).TryGetValue(m_Player, out done);
            Battle.On_StartBoss(game.Allies, boss, game.StartHealth, (int)done, game.Boss.endTime, new EBossAttackType(game.AttackType), game.Enhance, BattleData(0));
        }

        /// <summary>
        /// An attack's end: the damage its replay does (twice for a double attack) comes off the
        /// boss and counts for the player, bringing a boss money per BOSS_MONEY_DAMAGE; the attack
        /// that fells the world boss also brings the drop the player chose. A guild's members see
        /// their boss's health fall.
        /// </summary>
        private void FinishWorldBoss(BattleGame battle, string replayFile)
        {
            BossGame game = (BossGame)battle;
            int winner;
            MainGame logic = PlayReplay(replayFile, l => l.CreateBossGame(game.Allies, null, game.Boss.bossID, game.StartHealth, game.Enhance, new mapIntInt()), out winner);
            long damage = logic == null ? 0 : logic.bossStartHealth - logic.bossEndHealth;
            if (game.AttackType == EBossAttackType.CHA_EBossAttackType_BossDoubleAttak)
            {
                damage *= DOUBLE_DAMAGE;
            }
            damage = Math.Min(damage, game.Boss.leftHP);
            Log("FinishBattle: the replay does " + damage + " damage to the boss");
            vectorRewardItems rewards = new vectorRewardItems();
            AddReward(rewards, Player.ITEM_BOSS_MONEY, (int)((damage + BOSS_MONEY_DAMAGE - 1) / BOSS_MONEY_DAMAGE));
            bool felled = damage > 0 && game.Boss.leftHP == damage;
            game.Boss.leftHP -= damage;
            Dictionary<Player, long> board = BossBoard(game);
            long done;
            board.TryGetValue(m_Player, out done);
            board[m_Player] = done + damage;
            if (game.Guild != null)
            {
                ToGuild(game.Guild, c => c.On_UpdateBossInfo(game.Boss));
            }
            else
            {
                TrackMission(GameEnum.MissionTrackType_RaidBoss, 1);
                if (felled)
                {
                    List<int> drops = DataManager.Instance.RaidBossData[game.Boss.bossID].DropItemList;
                    AddReward(rewards, drops[Math.Min(m_Player.BossRewardIndex, drops.Count - 1)], 1);
                    foreach (GameSession session in m_World.Sessions)
                    {
                        session.Client.On_BossOverNotify(game.Boss.dbID);
                    }
                }
            }
            GainRewards(rewards);
            Battle.On_GameFinish((byte)(felled ? MY_TEAM : ENEMY_TEAM), 0, game.Boss.bossID, (int)damage, rewards);
        }

        /// <summary>A try more, as many times a day as the VIP level's RaidbossNum, the n-th at conversionnum.change's type 3 price for n.</summary>
        private void BuyBossNum(int num)
        {
            int buys = Table.Int(m_Player.VipRow(), "RaidbossNum");
            int price = ChangePrice(CHANGE_BOSS_TRIES, m_Player.BossBuys + 1);
            int error = m_Player.BossBuys >= buys ? EServerErrorType.eCannotBuyMore
                : m_Player.Gold < price ? EServerErrorType.eGS_LessMoney_Gold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= price;
                m_Player.BossBuys++;
                m_Player.BossLeftNum++;
                SendMoney();
            }
            Client.On_BuyBossNumResult(m_Player.BossLeftNum, Error(error));
        }

        /// <summary>Chooses the drop of today's boss (a place in its DropItemList); a place it hasn't keeps the choice.</summary>
        private void SetBossRewardIndex(int index)
        {
            RaidBossData drops;
            if (DataManager.Instance.RaidBossData.TryGetValue(m_World.WorldBoss(m_Now).bossID, out drops) && index >= 0 && index < drops.DropItemList.Count)
            {
                m_Player.BossRewardIndex = index;
            }
            Client.On_UpdateBossRewardIndex(m_Player.BossRewardIndex);
        }

        /// <summary>
        /// The players' damage to a world, elite or guild boss, the most first, rows begin to end
        /// (from 1), with the player's rank and damage.
        /// </summary>
        private void RequestBossLeaderboard(ELeaderboardType leaderboardType, long bossDBID, int begin, int end)
        {
            Dictionary<Player, long> done = OtherBoss(bossDBID) != null ? m_World.BossDamage(bossDBID)
                : NamedGuildBoss(bossDBID) != null ? m_Player.Guild.BossDamage : null;
            if (done == null)
            {
                Client.On_RequestBossLeaderboardFailed(leaderboardType, bossDBID, Error(EServerErrorType.eBoss_NotExist));
                return;
            }
            List<KeyValuePair<Player, long>> damage = new List<KeyValuePair<Player, long>>(done);
            damage.Sort((a, b) => b.Value.CompareTo(a.Value));
            vectorPvPLeaderBoardInfos board = new vectorPvPLeaderBoardInfos();
            int myRank = 0;
            long mine = 0;
            for (int i = 0; i < damage.Count; i++)
            {
                if (damage[i].Key == m_Player)
                {
                    myRank = i + 1;
                    mine = damage[i].Value;
                }
                if (i + 1 >= begin && i + 1 <= end)
                {
                    board.Add(BoardRow(i + 1, damage[i].Key.Nickname, damage[i].Key.Level, damage[i].Value));
                }
            }
            Client.On_RequestBossLeaderboardOK(leaderboardType, bossDBID, board, myRank, (int)mine);
        }

        private static SPvPLeaderBoardInfo BoardRow(int rank, string name, int level, long score)
        {
            SPvPLeaderBoardInfo row = new SPvPLeaderBoardInfo();
            row.rank = rank;
            row.nickname = name;
            row.level = level;
            row.score = (int)score;
            return row;
        }

        /// <summary>The guilds' damage to a world boss (their members' as they are now), the most first, with the player's guild's rank and damage.</summary>
        private void RequestBossGuildLeaderboard(long bossDBID, int begin, int end)
        {
            if (OtherBoss(bossDBID) == null)
            {
                Client.On_RequestBossGuildLeaderboardFailed(bossDBID, Error(EServerErrorType.eBoss_NotExist));
                return;
            }
            Dictionary<Guild, long> guilds = new Dictionary<Guild, long>();
            foreach (KeyValuePair<Player, long> done in m_World.BossDamage(bossDBID))
            {
                if (done.Key.Guild != null)
                {
                    long sum;
                    guilds.TryGetValue(done.Key.Guild, out sum);
                    guilds[done.Key.Guild] = sum + done.Value;
                }
            }
            List<KeyValuePair<Guild, long>> order = new List<KeyValuePair<Guild, long>>(guilds);
            order.Sort((a, b) => b.Value.CompareTo(a.Value));
            vectorPvPLeaderBoardInfos board = new vectorPvPLeaderBoardInfos();
            int myRank = 0;
            long mine = 0;
            for (int i = 0; i < order.Count; i++)
            {
                if (order[i].Key == m_Player.Guild)
                {
                    myRank = i + 1;
                    mine = order[i].Value;
                }
                if (i + 1 >= begin && i + 1 <= end)
                {
                    board.Add(BoardRow(i + 1, order[i].Key.Name, order[i].Key.Level, order[i].Value));
                }
            }
            Client.On_RequestBossGuildLeaderboardOK(bossDBID, board, myRank, mine);
        }

        /// <summary>
        /// The player's elite bosses: today's, called at the day's first look from
        /// OPEN_EliteBoss_LEVEL, with the damage done to it (once attacked) and the attacks left.
        /// </summary>
        private void GetEliteBossList()
        {
            if (m_Player.EliteBoss == null && m_Player.Level >= GameEnum.OPEN_EliteBoss_LEVEL)
            {
                m_Player.EliteBoss = EliteBoss();
                m_Player.EliteBossAttacks = GameEnum.EliteBossAttackNum;
            }
            mapBossInfo bosses = new mapBossInfo();
            mapInt64Int64 damage = new mapInt64Int64();
            mapInt64Int attacks = new mapInt64Int();
            SBossInfo boss = m_Player.EliteBoss;
            if (boss != null && boss.endTime > Clock.Unix(m_Now))
            {
                bosses[boss.dbID] = boss;
                attacks[boss.dbID] = m_Player.EliteBossAttacks;
                long done;
                if (m_World.BossDamage(boss.dbID).TryGetValue(m_Player, out done))
                {
                    damage[boss.dbID] = done;
                }
            }
            Client.On_GetEliteBossListResult(bosses, damage, attacks);
        }

        /// <summary>A new elite boss of the player's until the day's end; null if monster.Basic has none.</summary>
        private SBossInfo EliteBoss()
        {
            foreach (Dictionary<string, string> monster in m_World.Tables["monster.Basic"].Rows)
            {
                int id = Table.Int(monster, "Id");
                if (monster["Param"].Length == 0 || m_World.Tables["Raid.RaidBoss"].Find("CardId", id) != null)
                {
                    continue;
                }
                SBossInfo boss = new SBossInfo();
                boss.dbID = m_World.NewGuildEventId();
                boss.bossID = id;
                boss.bossType = new EBossType(EBossType.EBT_Elite);
                boss.ownerNickname = m_Player.Nickname;
                boss.totalHP = Table.Int(monster, "HP");
                boss.leftHP = boss.totalHP;
                boss.startTime = Clock.Unix(m_Now);
                boss.endTime = Clock.DayEnd(m_Now);
                return boss;
            }
            return null;
        }
    }
}
