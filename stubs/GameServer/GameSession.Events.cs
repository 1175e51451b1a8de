using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Events: the first-recharge gift, the activities (recharge rewards, function month card gifts,
    /// the event shop) and the new-player week.
    /// </summary>
    public partial class GameSession
    {
        // The first-recharge gift, this server's rule: { item id, count }.
        private static readonly int[][] s_FirstChargeGift = new int[][]
        {
            new int[] { Player.ITEM_COIN, 10000 },
            new int[] { 40002, 2 },
            new int[] { 1004010, 1 },
        };

        // The activities (no table lists them): their EActivityRecType, the Panel_Activity page
        // (0 recharge rows, 1 month card gifts, 2 event shop goods), title and text.
        private const int ACTIVITY_RECHARGE = 1;
        private const int ACTIVITY_MONTH_CARD = 2;
        private const int ACTIVITY_EVENT_SHOP = 3;
        private const int ACTIVITY_DAYS = 30;
        private static readonly long s_ActivityBegin = Clock.Unix(DateTime.UtcNow.Date);
        // The recharge rewards: { activity id, gold recharged, item id, count }.
        private static readonly int[][] s_RechargeRewards = new int[][]
        {
            new int[] { 101, 100, Player.ITEM_COIN, 5000 },
            new int[] { 102, 500, 40002, 2 },
            new int[] { 103, 1000, 1004010, 1 },
        };
        // A month card gift after the first of the day costs this much gold (ActivityGiftItem shows it).
        private const int MONTH_CARD_EXTRA_GOLD = 300;
        private const int SEVEN_DAYS = 7;
        // Sevendays.Specialmission types: stages cleared, card levels gained.
        private const int SEVEN_DAYS_CLEAR_STAGES = 1;
        private const int SEVEN_DAYS_CARD_LEVELS = 2;

        /// <summary>What a login brings of shops, events and achievements; EnterGame calls it.</summary>
        private void SendShopsAndRewards()
        {
            if (m_Player.SevenDaysStart == 0)
            {
                m_Player.SevenDaysStart = Clock.Unix(m_Now);
            }
            int day = SevenDaysToday();
            if (day <= SEVEN_DAYS)
            {
                SevenDay(day).isLogin = 1;
            }
            SendFreeDraws();
            SendSevenDays();
            SendAchievements();
        }

        private void RequestFirstChargeRewardBag()
        {
            vectorRewardItems gift = new vectorRewardItems();
            foreach (int[] item in s_FirstChargeGift)
            {
                SRewardItem reward = new SRewardItem();
                reward.itemID = item[0];
                reward.count = item[1];
                gift.Add(reward);
            }
            Client.On_RequestFirstChargeRewardBagResult(Error(EServerErrorType.eSuccess), m_Player.FirstCharged, gift, m_Player.FirstChargeRewardTaken);
        }

        private void GetFirstChargeRewardBag()
        {
            int error = !m_Player.FirstCharged ? EServerErrorType.eChargeReward_NotChargeGold
                : m_Player.FirstChargeRewardTaken ? EServerErrorType.eChargeReward_HaveGottenRewards
                : GiveAll(s_FirstChargeGift) ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.FirstChargeRewardTaken = true;
                SendMoney();
                SendChanges();
            }
            Client.On_GetFirstChargeRewardBagResult(Error(error));
        }

        private void GetActivityDataReq()
        {
            long end = s_ActivityBegin + ACTIVITY_DAYS * 86400L;
            MapActivityControlData controls = new MapActivityControlData();
            AddActivity(controls, ACTIVITY_RECHARGE, 0, "Recharge rewards", "Recharge gold to earn extra rewards.", end);
            AddActivity(controls, ACTIVITY_MONTH_CARD, 1, "Month card gifts", "Month card holders collect a gift every day.", end);
            AddActivity(controls, ACTIVITY_EVENT_SHOP, 2, "Festival shop", "Goods at a discount while the festival lasts.", end);
            MapActivityRewardData rewards = new MapActivityRewardData();
            foreach (int[] row in s_RechargeRewards)
            {
                SActivityRewardData reward = new SActivityRewardData();
                reward.activityID = row[0];
                reward.type = new EActivityRecType(ACTIVITY_RECHARGE);
                reward.num = row[1];
                reward.reward = new VecItemInfoSimple();
                itemInfoSimple item = new itemInfoSimple();
                item.itemID = row[2];
                item.Count = row[3];
                reward.reward.Add(item);
                rewards[row[0]] = reward;
            }
            Client.On_GetActivityDataResult(controls, rewards, ActivityRecords());
        }

        private static void AddActivity(MapActivityControlData controls, int type, int page, string title, string content, long end)
        {
            SActivityControlData control = new SActivityControlData();
            control.type = new EActivityRecType(type);
            control.uiType = page;
            control.title = title;
            control.content = content;
            control.beginTime = s_ActivityBegin;
            control.endTime = end;
            controls[control.type] = control;
        }

        /// <summary>The player's activity records; the recharge one counts the gold recharged.</summary>
        private ActivityRecMap ActivityRecords()
        {
            SActivityRecData recharge;
            if (!m_Player.ActivityRecords.TryGetValue(ACTIVITY_RECHARGE, out recharge))
            {
                recharge = new SActivityRecData();
                m_Player.ActivityRecords[ACTIVITY_RECHARGE] = recharge;
            }
            recharge.num = m_Player.ChargedGold;
            return m_Player.ActivityRecords;
        }

        private void GetActivityReward(int activityID)
        {
            int[] row = Array.Find(s_RechargeRewards, r => r[0] == activityID);
            SActivityRecData record = ActivityRecords()[ACTIVITY_RECHARGE];
            int error = row == null ? EServerErrorType.eItemError_NoExist
                : record.num < row[1] ? EServerErrorType.eChargeReward_NotChargeGold
                : record.rewardMap.ContainsKey(activityID) ? EServerErrorType.eChargeReward_HaveGottenRewards
                : m_Player.GiveItem(row[2], row[3]) ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull;
            if (error == EServerErrorType.eSuccess)
            {
                record.rewardMap[activityID] = new SActivityRewardRec();
                SendMoney();
                SendChanges();
            }
            Client.On_GetActivityRewardResult(activityID, Error(error));
        }

        /// <summary>What the function month card gives a day at each VIP level (coins, arena, boss and island money).</summary>
        private void GetFunctionMonthCardDataReq()
        {
            MapVipFunctionMonthCard cards = new MapVipFunctionMonthCard();
            foreach (Dictionary<string, string> row in m_World.Tables["VIP.NewVip"].Rows)
            {
                SVipFunctionMonthCard card = MonthCardGifts(Table.Int(row, "VipLevel"));
                cards[card.vipLevel] = card;
            }
            Client.On_GetFunctionMonthCardDataResult(cards, MonthCardTaken());
        }

        private static SVipFunctionMonthCard MonthCardGifts(int vipLevel)
        {
            SVipFunctionMonthCard card = new SVipFunctionMonthCard();
            card.vipLevel = vipLevel;
            card.coin = 1000 * (vipLevel + 1);
            card.pvp = 10 * (vipLevel + 1);
            card.raidBoss = 5 * (vipLevel + 1);
            card.lostIsland = 5 * (vipLevel + 1);
            return card;
        }

        private mapIntInt MonthCardTaken()
        {
            if (m_Player.MonthCardDay != m_Now.Date)
            {
                m_Player.MonthCardDay = m_Now.Date;
                m_Player.MonthCardTaken.Clear();
            }
            return m_Player.MonthCardTaken;
        }

        /// <summary>A month card holder takes each gift once a day: the first of the day free, the others for gold.</summary>
        private void GetFunctionMonthCardRewardReq(int itemID)
        {
            SVipFunctionMonthCard card = MonthCardGifts(m_Player.VipLevel);
            int count = itemID == Player.ITEM_COIN ? card.coin : itemID == Player.ITEM_ARENA_MONEY ? card.pvp
                : itemID == Player.ITEM_BOSS_MONEY ? card.raidBoss : itemID == Player.ITEM_ISLAND_MONEY ? card.lostIsland : 0;
            mapIntInt taken = MonthCardTaken();
            int cost = taken.Count > 0 ? MONTH_CARD_EXTRA_GOLD : 0;
            int error = m_Player.FunctionMonthCardEnd <= Clock.Unix(m_Now) ? EServerErrorType.eMonthCardTimeout
                : count == 0 ? EServerErrorType.eItemError_NoExist
                : taken.ContainsKey(itemID) ? EServerErrorType.eDayRewardError_AlreadyGet
                : m_Player.Gold < cost ? EServerErrorType.eGS_LessMoney_Gold : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Gold -= cost;
                m_Player.GiveItem(itemID, count);
                taken[itemID] = count;
                SendMoney();
                SendShopCurrencies();
            }
            Client.On_GetFunctionMonthCardRewardResult(itemID, Error(error));
        }

        private void SendShopCurrencies()
        {
            Client.On_UpdatePvpMoney((uint)m_Player.PvpMoney);
            Client.On_UpdateEnergyStone(m_Player.EnergyStone);
            Client.On_updateHonor(m_Player.Honor);
        }

        /// <summary>The event shop sells every row of shop.Event, each up to its BuyCount, while the activities last.</summary>
        private void EventShop_request()
        {
            MapEventShop goods = new MapEventShop();
            List<Dictionary<string, string>> rows = m_World.Tables["shop.Event"].Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                EventShopItem item = new EventShopItem();
                item.Id = Table.Int(rows[i], "ID");
                item.Postion = i;
                m_Player.EventShopBought.TryGetValue(item.Id, out item.BuyCount);
                item.GlobalBuyCount = item.BuyCount;
                goods[i] = item;
            }
            Client.On_EventShop_request_succeed((uint)(s_ActivityBegin + ACTIVITY_DAYS * 86400L), goods);
        }

        /// <summary>Buys Count of the row's ItemID for Money of its MoneyType (the item id of coins or gold).</summary>
        private void EventShop_buy(int Postion, int Id)
        {
            List<Dictionary<string, string>> rows = m_World.Tables["shop.Event"].Rows;
            Dictionary<string, string> row = Postion >= 0 && Postion < rows.Count && Table.Int(rows[Postion], "ID") == Id ? rows[Postion] : null;
            int bought;
            m_Player.EventShopBought.TryGetValue(Id, out bought);
            int price = Table.Int(row, "Money");
            bool gold = Table.Int(row, "MoneyType") == Player.ITEM_GOLD;
            int error = row == null ? EServerErrorType.eShop_PostionNotThisId
                : bought >= Table.Int(row, "BuyCount") ? EServerErrorType.eShop_CanNotBuyMoreTimes
                : (gold ? m_Player.Gold : m_Player.Coin) < price ? (gold ? EServerErrorType.eGS_LessMoney_Gold : EServerErrorType.eGS_LessMoney_Coin)
                : m_Player.GiveItem(Table.Int(row, "ItemID"), Table.Int(row, "Count")) ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_EventShop_buy_failed(Error(error));
                return;
            }
            if (gold)
            {
                m_Player.Gold -= price;
            }
            else
            {
                m_Player.Coin -= price;
            }
            m_Player.EventShopBought[Id] = bought + 1;
            SendMoney();
            SendChanges();
            Client.On_EventShop_buy_succeed(Postion, Id, bought + 1, bought + 1);
        }

        /// <summary>The day of the new-player week today, from 1 on the day of the first login.</summary>
        private int SevenDaysToday()
        {
            DateTime start = DateTimeOffset.FromUnixTimeSeconds(m_Player.SevenDaysStart).UtcDateTime.Date;
            return (m_Now.Date - start).Days + 1;
        }

        /// <summary>A day's record of what was taken; made on first use.</summary>
        private SEachDayData SevenDay(int day)
        {
            SEachDayData data;
            if (!m_Player.SevenDays.TryGetValue(day, out data))
            {
                data = new SEachDayData();
                data.dayID = day;
                data.special = new MapSevenDaysEvent();
                data.daily = new MapSevenDaysEvent();
                data.recharge = new MapSevenDaysEvent();
                data.halfSell = new MapSevenDaysEvent();
                m_Player.SevenDays[day] = data;
            }
            return data;
        }

        private static SSevenDaysEvent Event(MapSevenDaysEvent events, int key)
        {
            SSevenDaysEvent e;
            if (!events.TryGetValue(key, out e))
            {
                e = new SSevenDaysEvent();
                events[key] = e;
            }
            return e;
        }

        /// <summary>
        /// The week as it stands: the gold recharged, and for each day reached what was taken and how
        /// far each special mission has come (counted from the player's state).
        /// </summary>
        private void SendSevenDays()
        {
            SSevenDaysData data = new SSevenDaysData();
            data.startTime = m_Player.SevenDaysStart;
            data.curDay = SevenDaysToday();
            data.goldNum = m_Player.ChargedGold;
            data.eachDayMap = m_Player.SevenDays;
            for (int day = 1; day <= Math.Min(data.curDay, SEVEN_DAYS); day++)
            {
                SEachDayData each = SevenDay(day);
                Event(each.recharge, 0).num = m_Player.ChargedGold;
                foreach (Dictionary<string, string> mission in m_World.Tables["Sevendays.Specialmission"].Rows)
                {
                    if (Table.Int(mission, "Day") == day)
                    {
                        Event(each.special, Table.Int(mission, "ID")).num = SevenDaysProgress(Table.Int(mission, "Type"));
                    }
                }
            }
            Client.On_UpdateSevenDaysData(data);
        }

        private int SevenDaysProgress(int type)
        {
            if (type == SEVEN_DAYS_CLEAR_STAGES)
            {
                return m_Player.MapStars.Count;
            }
            int levels = 0;
            if (type == SEVEN_DAYS_CARD_LEVELS)
            {
                foreach (SItemInfo card in m_Player.CardBag.iteminfos)
                {
                    levels += card.level - 1;
                }
            }
            return levels;
        }

        /// <summary>
        /// Takes one thing of a day reached (Sevendays.Sheet1 and .Specialmission): a login gift of
        /// the AllDailyReward list at index, the recharge gift (index 0), a special mission's reward
        /// (index: its id) or a half-price offer (index: its place in HalfPrice, bought for gold).
        /// </summary>
        private void GetSevenDaysRewardReq(int dayID, ESevenDaysBaseType baseType, int index)
        {
            Dictionary<string, string> row = m_World.Tables["Sevendays.Sheet1"].Find("ID", dayID);
            int error = row == null || dayID > SevenDaysToday() || dayID > SEVEN_DAYS ? EServerErrorType.eDayRewardError_NotComplete
                : TakeSevenDays(row, SevenDay(dayID), baseType.Get(), index);
            if (error == EServerErrorType.eSuccess)
            {
                SendMoney();
                SendChanges();
                SendSevenDays();
            }
            Client.On_GetSevenDaysRewardResult(dayID, baseType, index, Error(error));
        }

        private int TakeSevenDays(Dictionary<string, string> row, SEachDayData day, int type, int index)
        {
            if (type == ESevenDaysBaseType.eSevenDaysBaseType_Login)
            {
                List<int[]> gifts = null;
                foreach (string list in row["AllDailyReward"].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] keyAndList = list.Split('=');
                    if (keyAndList.Length == 2 && keyAndList[0] == index.ToString())
                    {
                        gifts = ItemList(keyAndList[1]);
                    }
                }
                return gifts == null ? EServerErrorType.eDayRewardError_NotComplete : TakeOnce(day.daily, index, gifts);
            }
            if (type == ESevenDaysBaseType.eSevenDaysBaseType_Recharge)
            {
                return m_Player.ChargedGold < Table.Int(row, "Rechange") ? EServerErrorType.eChargeReward_NotChargeGold
                    : TakeOnce(day.recharge, 0, ItemList(row["RechangeReward"]));
            }
            if (type == ESevenDaysBaseType.eSevenDaysBaseType_Special)
            {
                Dictionary<string, string> mission = m_World.Tables["Sevendays.Specialmission"].Find("ID", index);
                if (mission == null || Table.Int(mission, "Day") != day.dayID)
                {
                    return EServerErrorType.eMission_NotFound;
                }
                if (SevenDaysProgress(Table.Int(mission, "Type")) < Table.Int(mission, "MaxMissionNum"))
                {
                    return EServerErrorType.eMission_NotFinish;
                }
                return TakeOnce(day.special, index, new List<int[]> { new int[] { Table.Int(mission, "Reward"), Table.Int(mission, "Num") } });
            }
            if (type == ESevenDaysBaseType.eSevenDaysBaseType_HalfSell)
            {
                List<int[]> offers = ItemList(row["HalfPrice"]);
                if (index < 0 || index >= offers.Count || offers[index].Length < 4)
                {
                    return EServerErrorType.eItemError_NoExist;
                }
                int[] offer = offers[index];
                SSevenDaysEvent bought = Event(day.halfSell, index);
                if (bought.num >= offer[3])
                {
                    return EServerErrorType.eShop_CanNotBuyMoreTimes;
                }
                if (m_Player.Gold < offer[2])
                {
                    return EServerErrorType.eGS_LessMoney_Gold;
                }
                if (!m_Player.GiveItem(offer[0], offer[1]))
                {
                    return EServerErrorType.eItemError_BagFull;
                }
                m_Player.Gold -= offer[2];
                bought.num++;
                bought.isGot = bought.num >= offer[3] ? 1 : 0;
                return EServerErrorType.eSuccess;
            }
            return EServerErrorType.eItemError_NoExist;
        }

        private int TakeOnce(MapSevenDaysEvent events, int key, List<int[]> gifts)
        {
            SSevenDaysEvent taken = Event(events, key);
            if (taken.isGot == 1)
            {
                return EServerErrorType.eDayRewardError_AlreadyGet;
            }
            if (!GiveAll(gifts.ToArray()))
            {
                return EServerErrorType.eItemError_BagFull;
            }
            taken.isGot = 1;
            return EServerErrorType.eSuccess;
        }

        /// <summary>"itemID:count;itemID:count..." (more fields after the count are kept).</summary>
        private static List<int[]> ItemList(string cell)
        {
            List<int[]> list = new List<int[]>();
            foreach (string entry in cell.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add(Array.ConvertAll(entry.Split(':'), int.Parse));
            }
            return list;
        }

        /// <summary>Gives every { item id, count }; false, with none given, when they don't fit in the bags.</summary>
        private bool GiveAll(int[][] items)
        {
            int cards = 0;
            foreach (int[] item in items)
            {
                if (m_Player.ItemType(item[0]) == Player.ITEM_CARD)
                {
                    cards += item[1];
                }
                else if (!m_Player.HasRoomFor(item[0], item[1]))
                {
                    return false;
                }
            }
            if (cards > 0 && !m_Player.HasRoom(Array.Find(items, i => m_Player.ItemType(i[0]) == Player.ITEM_CARD)[0], cards))
            {
                return false;
            }
            foreach (int[] item in items)
            {
                m_Player.GiveItem(item[0], item[1]);
            }
            return true;
        }
    }
}
