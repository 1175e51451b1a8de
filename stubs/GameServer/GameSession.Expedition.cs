using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Expeditions: each star of Expedition.Reward offers one task a day (rerolled for gold,
    /// GameEnum.ExpeditionResetCost, or once taken). A task is taken with one card of each card type
    /// it asks for (this server's rule: star + 1 types, at most three, following the task id); the
    /// cards are away until it ends: its LastTime, each card taking off its share as the client
    /// reckons it (level / ExpeditionTimeXishuLevel + rarity * ExpeditionTimeXishuBaifeibi). A task
    /// done brings its reward, EXP for its cards (Expedition.mission by star) and its stars toward
    /// the day's and week's star rewards (Expedition.Stardaliyreward, starweekreward).
    /// </summary>
    public partial class GameSession
    {
        private const int MAX_ELEMENTS = 3;
        private const int CARD_TYPES = 3;
        private const int DAYS_A_WEEK = 7;

        /// <summary>The offers and the tasks; EnterGame sends them.</summary>
        private void SendExpeditions()
        {
            CheckExpeditions();
            Client.On_SendExpeditionData(m_Player.ExpeditionOffers, m_Player.Expeditions);
        }

        /// <summary>A new day's offers and stars, a new week's stars; the week's big reward.</summary>
        private void CheckExpeditions()
        {
            SExpeditionTaskDB db = m_Player.Expeditions;
            if (m_Player.ExpeditionDay != m_Now.Date)
            {
                m_Player.ExpeditionDay = m_Now.Date;
                db.dayStarNum = 0;
                db.dayStarRec.Clear();
            }
            if (Clock.Unix(m_Now) >= db.weekResetTime)
            {
                int toMonday = ((int)DayOfWeek.Monday - (int)m_Now.DayOfWeek + DAYS_A_WEEK - 1) % DAYS_A_WEEK + 1;
                db.weekResetTime = Clock.Unix(m_Now.Date.AddDays(toMonday));
                db.weekStarNum = 0;
                db.weekStarRec.Clear();
            }
            Dictionary<string, string> big = StarReward("Expedition.starweekreward", NextStar("Expedition.starweekreward", db.weekStarRec));
            db.weekReward.itemID = Table.Int(big, "RewardID");
            db.weekReward.Count = Table.Int(big, "RewardNum");
            foreach (Dictionary<string, string> row in m_World.Tables["Expedition.Reward"].Rows)
            {
                SExpeditionReset offer;
                int star = Table.Int(row, "Star");
                if (!m_Player.ExpeditionOffers.TryGetValue(star, out offer) || Clock.Unix(m_Now) >= offer.resetTime)
                {
                    RollOffer(star, 0);
                }
            }
        }

        /// <summary>A task of the star other than the one given (when the star has another), for the day.</summary>
        private SExpeditionReset RollOffer(int star, int notTask)
        {
            List<int> tasks = new List<int>();
            foreach (Dictionary<string, string> row in m_World.Tables["Expedition.Reward"].Rows)
            {
                if (Table.Int(row, "Star") == star && Table.Int(row, "ID") != notTask)
                {
                    tasks.Add(Table.Int(row, "ID"));
                }
            }
            SExpeditionReset offer = new SExpeditionReset();
            offer.star = star;
            offer.taskID = tasks.Count > 0 ? tasks[s_Dice.Next(tasks.Count)] : notTask;
            offer.resetTime = Clock.DayEnd(m_Now);
            for (int i = 0; i < Math.Min(star + 1, MAX_ELEMENTS); i++)
            {
                offer.elementVec.Add((offer.taskID + i) % CARD_TYPES);
            }
            m_Player.ExpeditionOffers[star] = offer;
            return offer;
        }

        /// <summary>Takes the star's task with the given cards, one of each card type it asks for.</summary>
        private void AcceptExpeditionReq(int star, vectorInt slotList, SMemberCard memberCard)
        {
            CheckExpeditions();
            SExpeditionReset offer;
            int error = EServerErrorType.eSuccess;
            List<SItemInfo> cards = new List<SItemInfo>();
            if (m_Player.Level < GameEnum.OPEN_Expedition_LEVEL || !m_Player.ExpeditionOffers.TryGetValue(star, out offer))
            {
                error = EServerErrorType.eExpedition_StarError;
                offer = null;
            }
            else
            {
                List<int> types = new List<int>();
                foreach (int type in offer.elementVec)
                {
                    types.Add(type);
                }
                foreach (int slot in slotList)
                {
                    SItemInfo card = m_Player.FindCard(slot);
                    if (card == null || cards.Contains(card) || (card.flag & Player.FLAG_EXPEDITION) != 0
                        || !types.Remove(Table.Int(m_Player.CardRow(card.ID), "Type")))
                    {
                        error = EServerErrorType.eExpedition_CardError;
                        break;
                    }
                    cards.Add(card);
                }
                if (types.Count > 0)
                {
                    error = EServerErrorType.eExpedition_CardError;
                }
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_AcceptExpeditionResult(Error(error));
                return;
            }
            double time = Table.Int(ExpeditionRow(offer.taskID), "LastTime");
            SExpeditionTask task = new SExpeditionTask();
            task.taskUUID = m_Player.NextExpeditionId++;
            task.taskID = offer.taskID;
            foreach (SItemInfo card in cards)
            {
                time -= time * ((float)card.level / GameEnum.ExpeditionTimeXishuLevel + Table.Int(m_Player.CardRow(card.ID), "Rarity") * GameEnum.ExpeditionTimeXishuBaifeibi);
                card.flag |= Player.FLAG_EXPEDITION;
                m_Player.Touch(m_Player.CardBag, card.slot);
                task.slotVec.Add(card.slot);
            }
            task.timeout = Clock.Unix(m_Now) + (long)Math.Max(0, time) + 1;
            m_Player.Expeditions.taskMap[task.taskUUID] = task;
            SendChanges();
            Client.On_UpdateExpeditionData(RollOffer(star, offer.taskID));
            Client.On_UpdateExpeditionTask(new EOpreateType(EOpreateType.EOPT_DATA_ADD), task);
            Client.On_AcceptExpeditionResult(Error(EServerErrorType.eSuccess));
        }

        private Dictionary<string, string> ExpeditionRow(int taskId)
        {
            return m_World.Tables["Expedition.Reward"].Find("ID", taskId);
        }

        /// <summary>Calls a task under way off: its cards come back, nothing is won.</summary>
        private void CancelExpeditionReq(int taskUUID)
        {
            SExpeditionTask task;
            if (!m_Player.Expeditions.taskMap.TryGetValue(taskUUID, out task) || task.timeout <= Clock.Unix(m_Now))
            {
                Client.On_CancelExpeditionResult(Error(EServerErrorType.eExpedition_NotExist));
                return;
            }
            EndExpedition(task);
            Client.On_CancelExpeditionResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>Collects a task done: its reward, EXP for its cards and its stars.</summary>
        private void SubmitExpeditionReq(int taskUUID)
        {
            CheckExpeditions();
            SExpeditionTask task;
            int error = EServerErrorType.eSuccess;
            Dictionary<string, string> row = null;
            if (!m_Player.Expeditions.taskMap.TryGetValue(taskUUID, out task))
            {
                error = EServerErrorType.eExpedition_NotExist;
            }
            else if (task.timeout > Clock.Unix(m_Now))
            {
                error = EServerErrorType.eExpedition_TimeError;
            }
            else
            {
                row = ExpeditionRow(task.taskID);
                if (!m_Player.HasRoomFor(Table.Int(row, "RewardID"), Table.Int(row, "RewardNum")))
                {
                    error = EServerErrorType.eItemError_BagFull;
                }
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_SubmitExpeditionResult(Error(error));
                return;
            }
            int star = Table.Int(row, "Star");
            Dictionary<string, string> mission = m_World.Tables["Expedition.mission"].Find("Star", star);
            int exp = mission != null ? Table.Int(mission, "Exp") : Table.Int(row, "AddExp");
            foreach (int slot in task.slotVec)
            {
                SItemInfo card = m_Player.FindCard(slot);
                if (card != null)
                {
                    m_Player.AddCardExp(card, exp);
                }
            }
            m_Player.GiveItem(Table.Int(row, "RewardID"), Table.Int(row, "RewardNum"));
            m_Player.Expeditions.dayStarNum += star;
            m_Player.Expeditions.weekStarNum += star;
            EndExpedition(task);
            SendMoney();
            Client.On_UpdateExpeditionStarNum(m_Player.Expeditions.dayStarNum, m_Player.Expeditions.weekStarNum);
            Client.On_SubmitExpeditionResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>A task leaves the list and its cards come back.</summary>
        private void EndExpedition(SExpeditionTask task)
        {
            foreach (int slot in task.slotVec)
            {
                SItemInfo card = m_Player.FindCard(slot);
                if (card != null)
                {
                    card.flag &= ~Player.FLAG_EXPEDITION;
                    m_Player.Touch(m_Player.CardBag, slot);
                }
            }
            m_Player.Expeditions.taskMap.Remove(task.taskUUID);
            SendChanges();
            Client.On_UpdateExpeditionTask(new EOpreateType(EOpreateType.EOPT_DATA_OUT), task);
        }

        /// <summary>Another task for the star, for its price in gold.</summary>
        private void ResetExpeditionReq(int star)
        {
            CheckExpeditions();
            SExpeditionReset offer;
            int error = EServerErrorType.eSuccess;
            int price = star >= 1 && star <= GameEnum.ExpeditionResetCost.Length ? GameEnum.ExpeditionResetCost[star - 1] : 0;
            if (!m_Player.ExpeditionOffers.TryGetValue(star, out offer) || price == 0)
            {
                error = EServerErrorType.eExpedition_StarError;
            }
            else if (m_Player.Gold < price)
            {
                error = EServerErrorType.ServerErrorType_GoldNotEnough;
            }
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= price;
                SendMoney();
                Client.On_UpdateExpeditionData(RollOffer(star, offer.taskID));
            }
            Client.On_ResetExpeditionResult(Error(error));
        }

        /// <summary>Takes the day's or week's star reward of the given stars, once they are won.</summary>
        private void GetExpeditionRewardReq(EExpeditionStarRewardType rewardType, int star)
        {
            CheckExpeditions();
            bool day = rewardType.Get() == EExpeditionStarRewardType.eESRT_DAY;
            string table = day ? "Expedition.Stardaliyreward" : "Expedition.starweekreward";
            mapIntInt taken = day ? m_Player.Expeditions.dayStarRec : m_Player.Expeditions.weekStarRec;
            Dictionary<string, string> row = StarReward(table, star);
            itemInfoSimple reward = new itemInfoSimple();
            int error = EServerErrorType.eSuccess;
            if (row == null || (day ? m_Player.Expeditions.dayStarNum : m_Player.Expeditions.weekStarNum) < star)
            {
                error = EServerErrorType.eExpedition_StarError;
            }
            else if (taken.ContainsKey(star))
            {
                error = EServerErrorType.eExpedition_HaveGotReward;
            }
            else if (!m_Player.HasRoomFor(Table.Int(row, "RewardID"), Table.Int(row, "RewardNum")))
            {
                error = EServerErrorType.eItemError_BagFull;
            }
            if (error == EServerErrorType.eSuccess)
            {
                reward.itemID = Table.Int(row, "RewardID");
                reward.Count = Table.Int(row, "RewardNum");
                m_Player.GiveItem(reward.itemID, reward.Count);
                taken[star] = 1;
                SendChanges();
                SendMoney();
                Client.On_UpdateExpeditionStarReward(rewardType, taken);
                if (!day)
                {
                    // The week's next reward: the expedition data is the one reply that carries it.
                    SendExpeditions();
                }
            }
            Client.On_GetExpeditionRewardResult(Error(error), reward);
        }

        private Dictionary<string, string> StarReward(string table, int star)
        {
            return m_World.Tables[table].Find("Star", star);
        }

        /// <summary>
        /// The stars of the reward the client claims next (Panel_Expedition.InitDayReward): the least
        /// above the most taken, else the most of the table.
        /// </summary>
        private int NextStar(string table, mapIntInt taken)
        {
            int last = 0;
            foreach (int star in taken.Keys)
            {
                last = Math.Max(last, star);
            }
            int max = 0;
            int next = int.MaxValue;
            foreach (Dictionary<string, string> row in m_World.Tables[table].Rows)
            {
                int star = Table.Int(row, "Star");
                max = Math.Max(max, star);
                if (star > last)
                {
                    next = Math.Min(next, star);
                }
            }
            return next == int.MaxValue ? max : next;
        }
    }
}
