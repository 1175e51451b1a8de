using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The guild's daily events, opened by the liveness its members bring each day
    /// (Guild.GuildDailyEvent: EventId 1 a box, 2 an expedition, 3 the boss; NeedPoints the day's
    /// guild liveness it needs): the box each member opens once a day and picks one thing from
    /// (its Gift.Sheet1 content), and the guild boss the officers call with guild liveness
    /// (Guild.GuildBossreset: SummonID to call it, ResetCost to call a new one over it), which every
    /// member may attack GameEnum.GuildBossAttackNumMax times a day, and more for gold.
    /// </summary>
    public partial class GameSession
    {
        private const int EVENT_BOX = 1;
        private const int EVENT_BOSS = 3;
        private const int EVENT_TAKEN = 1;
        private const int HISTORY_OPEN_BOSS = 6;
        private const int HISTORY_RESET_BOSS = 14;

        private void GuildDailyStatus_request()
        {
            Client.On_GuildDailyStatus_rsponse(m_Player.GuildEventStatus, m_Player.Guild == null ? 0 : m_Player.Guild.Level);
        }

        /// <summary>The first daily event row of the given kind whose column holds the value; null if none.</summary>
        private Dictionary<string, string> DailyEvent(int eventId, string column, int value)
        {
            foreach (Dictionary<string, string> row in m_World.Tables["Guild.GuildDailyEvent"].Rows)
            {
                if (Table.Int(row, "EventId") == eventId && Table.Int(row, column) == value)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>Whether the guild's liveness today reaches what the event row needs.</summary>
        private bool DailyEventOpen(Dictionary<string, string> row)
        {
            return GuildDailyLiveness(m_Player.Guild) >= Table.Int(row, "NeedPoints");
        }

        /// <summary>Today's opened boxes not yet chosen from.</summary>
        private void requestShopBoxData()
        {
            Client.On_requestShopBoxDataResult(m_Player.GuildBoxes);
        }

        /// <summary>Opens today's box of a daily event (its PropID): the things to choose from are its gift's content.</summary>
        private void BuyCardBagForGuidBox(SBuyItemInfo buyInfo)
        {
            Dictionary<string, string> row = DailyEvent(EVENT_BOX, "PropID", buyInfo.itemID);
            int error = m_Player.Guild == null ? EServerErrorType.eBoss_GulidBox_not_in_guild
                : row == null ? EServerErrorType.eGuild_NotThisItem
                : m_Player.GuildEventStatus.ContainsKey(Table.Int(row, "ID")) ? EServerErrorType.eBoss_GuildBox_has_accept
                : !DailyEventOpen(row) ? EServerErrorType.eBoss_GuildBox_less_LivePoint
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_BuyItemResult(Error(error));
                return;
            }
            mapIntInt box = new mapIntInt();
            VecItemInfoSimple shown = new VecItemInfoSimple();
            Dictionary<string, string> gift = m_World.Tables["Gift.Sheet1"].Find("ID", buyInfo.itemID);
            foreach (int[] content in RewardList(gift == null ? null : gift["Content"]))
            {
                itemInfoSimple item = new itemInfoSimple();
                item.itemID = content[0];
                item.Count = content[1];
                box[item.itemID] = item.Count;
                shown.Add(item);
            }
            m_Player.GuildBoxes[Table.Int(row, "Index")] = box;
            Client.On_BuyItemSuccAck(0, buyInfo, shown);
        }

        /// <summary>Takes the chosen thing of an opened box; the box's event is done for today.</summary>
        private void getShopBoxItem(int boxIndex, int itemID)
        {
            mapIntInt box;
            Dictionary<string, string> row = DailyEvent(EVENT_BOX, "Index", boxIndex);
            if (row == null || !m_Player.GuildBoxes.TryGetValue(boxIndex, out box) || !box.ContainsKey(itemID))
            {
                Client.On_getShopBoxItemResult(Error(EServerErrorType.eGuild_NotThisItem));
                return;
            }
            SRewardItem reward = new SRewardItem();
            reward.itemID = itemID;
            reward.count = box[itemID];
            vectorRewardItems rewards = new vectorRewardItems();
            rewards.Add(reward);
            GainRewards(rewards);
            m_Player.GuildBoxes.Remove(boxIndex);
            m_Player.GuildEventStatus[Table.Int(row, "ID")] = EVENT_TAKEN;
            Client.On_getShopBoxItemResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>The guild's boss while its time lasts; null for none.</summary>
        private SBossInfo GuildBoss(Guild guild)
        {
            if (guild != null && guild.Boss != null && guild.Boss.endTime <= Clock.Unix(m_Now))
            {
                guild.Boss = null;
                guild.BossDamage.Clear();
            }
            return guild == null ? null : guild.Boss;
        }

        private SPlayerBossInfo PlayerBossInfo()
        {
            SPlayerBossInfo info = new SPlayerBossInfo();
            info.leftAttackNum = GameEnum.GuildBossAttackNumMax + m_Player.GuildBossResets - m_Player.GuildBossAttacks;
            info.resetNum = m_Player.GuildBossResets;
            return info;
        }

        private void GetGuildBoss()
        {
            Client.On_GetGuildBossResult(GuildBoss(m_Player.Guild) ?? new SBossInfo(), PlayerBossInfo());
        }

        /// <summary>An officer calls a boss for the day, or a new one over the current one, with guild liveness.</summary>
        private void CreateGuildBoss(int bossID)
        {
            Guild guild = m_Player.Guild;
            Dictionary<string, string> boss = m_World.Tables["Guild.GuildBossreset"].Find("BOSSID", bossID);
            Dictionary<string, string> monster = m_World.Tables["monster.Basic"].Find("Id", bossID);
            SBossInfo current = GuildBoss(guild);
            int cost = Table.Int(boss, current == null ? "SummonID" : "ResetCost");
            Dictionary<string, string> bossEvent = DailyEvent(EVENT_BOSS, "EventId", EVENT_BOSS);
            int error = guild == null ? EServerErrorType.eGuildBoss__NotIntGuild
                : m_Player.GuildJob < Guild.JOB_OFFICER ? EServerErrorType.eGuildBoss__NotGuildLeader
                : boss == null || monster == null ? EServerErrorType.eGuildBoss__BossNotFound
                : bossEvent == null || !DailyEventOpen(bossEvent) || guild.Liveness < cost ? EServerErrorType.eGuildBoss__LessGuildLiveless
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_CreateGuildBossResult(Error(error));
                return;
            }
            guild.Liveness -= cost;
            SBossInfo info = new SBossInfo();
            info.dbID = m_World.NewGuildEventId();
            info.bossID = bossID;
            info.bossType = new EBossType(EBossType.eBossType_Guild);
            info.ownerNickname = m_Player.Nickname;
            info.totalHP = Table.Int(monster, "HP");
            info.leftHP = info.totalHP;
            info.startTime = Clock.Unix(m_Now);
            info.endTime = Clock.DayEnd(m_Now);
            guild.Boss = info;
            guild.BossDamage.Clear();
            guild.Record(m_Now, current == null ? HISTORY_OPEN_BOSS : HISTORY_RESET_BOSS, "bossId", bossID, "who", m_Player.Nickname);
            Client.On_CreateGuildBossResult(Error(EServerErrorType.eSuccess));
            ToGuild(guild, c =>
            {
                c.On_GuildLivenessUpdateNotify(guild.Liveness);
                c.On_UpdateBossInfo(info);
            });
        }

        /// <summary>The boss of the player's guild that a request names; null if it is not (or no longer) there.</summary>
        private SBossInfo NamedGuildBoss(long bossDBID)
        {
            SBossInfo boss = GuildBoss(m_Player.Guild);
            return boss != null && boss.dbID == bossDBID ? boss : null;
        }

        /// <summary>Cheers the members on against the boss for gold; each cheer costs GuildBossGuWuMoneyADD more.</summary>
        private void InspireGuildBossReq(long bossDBID)
        {
            SBossInfo boss = NamedGuildBoss(bossDBID);
            int cost = boss == null ? 0 : GameEnum.GuildBossGuWuMoney + boss.totalInspireNum * GameEnum.GuildBossGuWuMoneyADD;
            int error = boss == null ? EServerErrorType.eGuildBoss__BossNotFound
                : m_Player.Gold < cost ? EServerErrorType.ESET_NotEnoughGold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= cost;
                boss.totalInspireNum++;
                SendMoney();
                ToGuild(m_Player.Guild, c => c.On_UpdateBossInfo(boss));
            }
            Client.On_InspireGuildBossResult(Error(error));
        }

        /// <summary>Buys today's next boss attack; the price is the conversionnum.change row of AddResetBossAttackCount for the purchase's number.</summary>
        private void ResetGuildBossAttackCount(long bossDBID)
        {
            int cost = ChangePrice(GameEnum.AddResetBossAttackCount, m_Player.GuildBossResets + 1);
            int error = NamedGuildBoss(bossDBID) == null ? EServerErrorType.eGuildBoss__BossNotFound
                : m_Player.Gold < cost ? EServerErrorType.ESET_NotEnoughGold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= cost;
                m_Player.GuildBossResets++;
                SendMoney();
                Client.On_UpdatePlayerBossInfo(PlayerBossInfo());
            }
            Client.On_ResetGuildBossAttackCountResult(Error(error));
        }

        /// <summary>An attack on the world boss (KillWorldBoss), or on the guild boss with a guild member's card hired beside the team: one of today's attacks, and the battle is set up.</summary>
        private void KillBoss(long bossDBID, SMemberCard memberCard, EBossAttackType bossAttackType, vectorPvPAttackCard attackCardList)
        {
            if (KillWorldBoss(bossDBID, bossAttackType, attackCardList)) return;
            SBossInfo boss = NamedGuildBoss(bossDBID);
            List<SItemInfo> cards = ChosenCards(attackCardList);
            Player owner;
            int hireError;
            SHireCardInfo hire = FindHire(memberCard, out owner, out hireError);
            if (hire != null)
            {
                cards.Add(hire.cardInfo);
            }
            int error = boss == null || boss.leftHP <= 0 ? EServerErrorType.eBoss_NotExist
                : PlayerBossInfo().leftAttackNum <= 0 ? EServerErrorType.eBoss_LessAttackNumber
                : cards.Count == 0 || cards.Count > GameEnum.TeamMaxNum ? EServerErrorType.eGS_CardNotmatch
                : hireError;
            if (error == EServerErrorType.eSuccess)
            {
                if (hire != null)
                {
                    PayHire(owner, hire);
                }
                m_Player.GuildBossAttacks++;
                BossBattle(boss, m_Player.Guild, EBossAttackType.CHA_EBossAttackType_BossNormalAttak, cards);
                Client.On_UpdatePlayerBossInfo(PlayerBossInfo());
            }
            Client.On_KillBossResult(bossDBID, Error(error), bossAttackType);
        }
    }
}
