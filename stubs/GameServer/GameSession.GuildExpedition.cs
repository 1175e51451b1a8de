using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Guild expeditions: an officer opens a quest of a star (Expedition.Guildreward: NeedNum cards,
    /// lastTime seconds, ResetCost gold to open it) once the day's guild liveness reaches its daily
    /// event; members each send a card of the slot's class (slot i wants class i % 3), or hire a
    /// stand-in card for gold; when every slot is filled the quest sets out, and when it is back each
    /// member takes the player reward (PrewardID, doubled for gold) and brings the guild its reward
    /// (GrewardID, counted as guild liveness). A member joins GUILD_EXPEDITION_JOINS quests a day,
    /// more for gold. Every change is told to the online members.
    /// </summary>
    public partial class GameSession
    {
        private const int EVENT_EXPEDITION = 2;
        private const int GUILD_EXPEDITION_JOINS = 2;
        private const int CARD_CLASSES = 3;
        // conversionnum.change type of a hired stand-in's price (by how many the quest has).
        private const int CONVERSION_EXPEDITION_HIRE = 6;
        /// <summary>A slot filled with a hired stand-in card has this card slot.</summary>
        private const int HIRED_CARD_SLOT = -1;

        /// <summary>The guild's quests that are open or that the player is on.</summary>
        private void GetGuildExpeditionReq()
        {
            MapGuildExpeditionTask tasks = new MapGuildExpeditionTask();
            if (m_Player.Guild != null)
            {
                foreach (SGuildExpeditionTask task in m_Player.Guild.Expeditions.Values)
                {
                    if (task.timeout == 0 || MySlot(task, m_Player) != null)
                    {
                        tasks[task.taskUUID] = task;
                    }
                }
            }
            Client.On_GetGuildExpeditionResult(tasks);
            Client.On_UpdatePlayerGuildExpedition(PlayerExpeditions());
        }

        /// <summary>The player's own card on the quest; null if the player is not on it.</summary>
        private static SGuildExpiditionCardInfo MySlot(SGuildExpeditionTask task, Player player)
        {
            foreach (SGuildExpiditionCardInfo slot in task.cardMap.Values)
            {
                if (slot.userID == player.Id && slot.cardInfo.slot != HIRED_CARD_SLOT)
                {
                    return slot;
                }
            }
            return null;
        }

        private SPlayerGuildExpeditionInfo PlayerExpeditions()
        {
            SPlayerGuildExpeditionInfo info = new SPlayerGuildExpeditionInfo();
            info.joinNum = m_Player.GuildExpeditionJoins;
            info.buyNum = m_Player.GuildExpeditionBuys;
            info.mapPlayerGuildExpedition = new MapPlayerGuildExpedition();
            if (m_Player.Guild != null)
            {
                foreach (SGuildExpeditionTask task in m_Player.Guild.Expeditions.Values)
                {
                    foreach (KeyValuePair<int, SGuildExpiditionCardInfo> slot in task.cardMap)
                    {
                        if (slot.Value == MySlot(task, m_Player))
                        {
                            SPlayerGuildExpedition mine = new SPlayerGuildExpedition();
                            mine.guildID = m_Player.Guild.Id;
                            mine.expeditionID = task.taskUUID;
                            mine.slot = slot.Key;
                            info.mapPlayerGuildExpedition[task.taskUUID] = mine;
                        }
                    }
                }
            }
            return info;
        }

        private Dictionary<string, string> ExpeditionRow(string column, int value)
        {
            return m_World.Tables["Expedition.Guildreward"].Find(column, value);
        }

        /// <summary>Tells the online members a quest changed.</summary>
        private void ExpeditionChanged(int operation, SGuildExpeditionTask task)
        {
            ToGuild(m_Player.Guild, c => c.On_UpdateGuildExpedition(new EOpreateType(operation), task));
        }

        private void CreateGuildExpeditionReq(int star, GuildDailyEventIndex eventIndex)
        {
            Guild guild = m_Player.Guild;
            Dictionary<string, string> row = ExpeditionRow("Star", star);
            Dictionary<string, string> daily = DailyEvent(EVENT_EXPEDITION, "PropID", star);
            int cost = Table.Int(row, "ResetCost");
            bool open = guild != null && new List<SGuildExpeditionTask>(guild.Expeditions.Values).Exists(t => t.star == star && t.timeout == 0);
            int error = guild == null ? EServerErrorType.eExpedition_NotJoinGuild
                : m_Player.GuildJob < Guild.JOB_OFFICER ? EServerErrorType.eGuild_NoAuthorization
                : row == null || daily == null ? EServerErrorType.eExpedition_StarError
                : !DailyEventOpen(daily) ? EServerErrorType.eGuild_NotEnoughtLiveness
                : open ? EServerErrorType.eExpedition_StarError
                : m_Player.Gold < cost ? EServerErrorType.ESET_NotEnoughGold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= cost;
                SendMoney();
                SGuildExpeditionTask task = new SGuildExpeditionTask();
                task.taskUUID = m_World.NewGuildEventId();
                task.taskID = Table.Int(row, "Id");
                task.star = star;
                task.cardMap = new MapGuildExpeditionCardInfo();
                for (int i = 0; i < Table.Int(row, "NeedNum"); i++)
                {
                    SGuildExpiditionCardInfo slot = new SGuildExpiditionCardInfo();
                    slot.cardInfo = new SItemInfo();
                    slot.element = i % CARD_CLASSES;
                    task.cardMap[i] = slot;
                }
                guild.Expeditions[task.taskUUID] = task;
                ExpeditionChanged(EOpreateType.OP_ADD, task);
            }
            Client.On_CreateGuildExpeditionResult(Error(error));
        }

        /// <summary>An open quest of the player's guild; null if none has the id.</summary>
        private SGuildExpeditionTask GuildExpedition(long taskUUID)
        {
            SGuildExpeditionTask task = null;
            if (m_Player.Guild != null)
            {
                m_Player.Guild.Expeditions.TryGetValue(taskUUID, out task);
            }
            return task;
        }

        /// <summary>A card (or, cardslot -1, a hired stand-in for gold) takes a slot; the quest sets out once all are taken.</summary>
        private void JoinGuildExpeditionReq(long taskUUID, int slot, int cardslot)
        {
            SGuildExpeditionTask task = GuildExpedition(taskUUID);
            SGuildExpiditionCardInfo place = null;
            if (task != null)
            {
                task.cardMap.TryGetValue(slot, out place);
            }
            bool hire = cardslot == HIRED_CARD_SLOT;
            SItemInfo card = hire ? StandIn(place) : Player.FindItem(m_Player.CardBag, cardslot);
            int cost = hire && task != null ? ChangePrice(CONVERSION_EXPEDITION_HIRE, task.robotNum + 1) : 0;
            int error = task == null || task.timeout != 0 ? EServerErrorType.eExpedition_NotExist
                : place == null || place.userID != 0 ? EServerErrorType.eExpedition_SlotError
                : card == null || Table.Int(m_World.Tables["card.General"].Find("Id", card.ID), "Type") != place.element ? EServerErrorType.eExpedition_CardError
                : !hire && MySlot(task, m_Player) != null ? EServerErrorType.eExpedition_SlotError
                : !hire && m_Player.GuildExpeditionJoins >= GUILD_EXPEDITION_JOINS + m_Player.GuildExpeditionBuys ? EServerErrorType.eExpedition_JoinNumLimit
                : m_Player.Gold < cost ? EServerErrorType.ESET_NotEnoughGold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                place.userID = m_Player.Id;
                place.cardInfo = card;
                if (hire)
                {
                    m_Player.Gold -= cost;
                    task.robotNum++;
                    SendMoney();
                }
                else
                {
                    place.nickname = m_Player.Nickname;
                    m_Player.GuildExpeditionJoins++;
                }
                bool full = true;
                foreach (SGuildExpiditionCardInfo other in task.cardMap.Values)
                {
                    full &= other.userID != 0;
                }
                if (full)
                {
                    task.timeout = Clock.Unix(m_Now) + Table.Int(ExpeditionRow("Id", task.taskID), "lastTime");
                }
                ExpeditionChanged(EOpreateType.OP_UPDATE, task);
                Client.On_UpdatePlayerGuildExpedition(PlayerExpeditions());
            }
            Client.On_JoinGuildExpeditionResult(Error(error));
        }

        /// <summary>A hired stand-in: the first card of card.General of the slot's class, outside any bag.</summary>
        private SItemInfo StandIn(SGuildExpiditionCardInfo place)
        {
            Dictionary<string, string> row = place == null ? null : m_World.Tables["card.General"].Find("Type", place.element);
            if (row == null)
            {
                return null;
            }
            SItemInfo card = new SItemInfo();
            card.ID = Table.Int(row, "Id");
            card.slot = HIRED_CARD_SLOT;
            card.count = 1;
            card.level = 1;
            return card;
        }

        /// <summary>A member on the quest shortens it by minutes, at GameEnum.SubstractOneMinCost gold a minute.</summary>
        private void QuickGuildExpeditionReq(long taskUUID, int minutes)
        {
            SGuildExpeditionTask task = GuildExpedition(taskUUID);
            int cost = minutes * GameEnum.SubstractOneMinCost;
            int error = task == null || MySlot(task, m_Player) == null ? EServerErrorType.eExpedition_NotJoin
                : task.timeout <= Clock.Unix(m_Now) || minutes <= 0 ? EServerErrorType.eExpedition_TimeError
                : m_Player.Gold < cost ? EServerErrorType.ESET_NotEnoughGold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= cost;
                SendMoney();
                task.timeout = Math.Max(Clock.Unix(m_Now), task.timeout - minutes * 60L);
                ExpeditionChanged(EOpreateType.OP_UPDATE, task);
            }
            Client.On_QuickGuildExpeditionResult(Error(error));
        }

        /// <summary>The member's reward of the quest is doubled, for GameEnum.GuildExpeditionDoubleCost gold.</summary>
        private void DoubleGuildExpeditionRewardReq(long taskUUID)
        {
            SGuildExpeditionTask task = GuildExpedition(taskUUID);
            SGuildExpiditionCardInfo mine = task == null ? null : MySlot(task, m_Player);
            int error = mine == null ? EServerErrorType.eExpedition_NotJoin
                : mine.multiply != 1 ? EServerErrorType.eExpedition_RewardHaveDouble
                : m_Player.Gold < GameEnum.GuildExpeditionDoubleCost ? EServerErrorType.ESET_NotEnoughGold
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= GameEnum.GuildExpeditionDoubleCost;
                SendMoney();
                mine.multiply = 2;
                ExpeditionChanged(EOpreateType.OP_UPDATE, task);
            }
            Client.On_DoubleGuildExpeditionRewardResult(Error(error));
        }

        /// <summary>The member takes the reward of a quest that is back; the quest goes once every member has.</summary>
        private void GetGuildExpeditionRewardReq(long taskUUID)
        {
            SGuildExpeditionTask task = GuildExpedition(taskUUID);
            SGuildExpiditionCardInfo mine = task == null ? null : MySlot(task, m_Player);
            int error = mine == null ? EServerErrorType.eExpedition_NotJoin
                : task.timeout == 0 || task.timeout > Clock.Unix(m_Now) ? EServerErrorType.eExpedition_TimeError
                : mine.gotReward != 0 ? EServerErrorType.eExpedition_HaveGotReward
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                Dictionary<string, string> row = ExpeditionRow("Id", task.taskID);
                vectorRewardItems rewards = new vectorRewardItems();
                foreach (int[] item in RewardList(row["PrewardID"]))
                {
                    SRewardItem reward = new SRewardItem();
                    reward.itemID = item[0];
                    reward.count = item[1] * mine.multiply;
                    rewards.Add(reward);
                }
                GainRewards(rewards);
                int liveness = 0;
                foreach (int[] item in RewardList(row["GrewardID"]))
                {
                    liveness += item[1] * mine.multiply;
                }
                AddGuildLiveness(liveness);
                mine.gotReward = 1;
                bool allTaken = true;
                foreach (SGuildExpiditionCardInfo slot in task.cardMap.Values)
                {
                    allTaken &= slot.cardInfo.slot == HIRED_CARD_SLOT || slot.gotReward != 0;
                }
                if (allTaken)
                {
                    m_Player.Guild.Expeditions.Remove(taskUUID);
                }
                ExpeditionChanged(allTaken ? EOpreateType.OP_REMOVE : EOpreateType.OP_UPDATE, task);
            }
            Client.On_GetGuildExpeditionRewardResult(Error(error));
        }

        /// <summary>A reward cell of the table, "itemID:count;itemID:count", as [itemID, count] pairs.</summary>
        private static List<int[]> RewardList(string cell)
        {
            List<int[]> items = new List<int[]>();
            foreach (string entry in (cell ?? string.Empty).Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = entry.Split(':');
                items.Add(new int[] { int.Parse(idCount[0]), int.Parse(idCount[1]) });
            }
            return items;
        }

        /// <summary>One more quest to join today, for GameEnum.JoinGuildExpeditionCost gold.</summary>
        private void BuyGuildExpeditionNumReq()
        {
            int error = m_Player.Gold < GameEnum.JoinGuildExpeditionCost ? EServerErrorType.ESET_NotEnoughGold : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= GameEnum.JoinGuildExpeditionCost;
                m_Player.GuildExpeditionBuys++;
                SendMoney();
                Client.On_UpdatePlayerGuildExpedition(PlayerExpeditions());
            }
            Client.On_BuyGuildExpeditionNumResult(Error(error));
        }
    }
}
