/*
 * Serves a player's shop requests: paid and free card-bag summons, five goods shops, and
 * sweep-ticket purchases. Card bags come from the fixed s_CardBags rows. Free bags are gated by a
 * per-bag wait and a daily cap, and both counters reset when the date changes. Each goods shop
 * keeps its stock in m_Player.Shops under the shop's table name. Stock() creates that entry on
 * first use, resets its daily refresh count, and restocks once NextRefresh has passed. Each
 * purchase first checks position, buy count, level and money, then gives the items, and only then
 * takes payment, so a full bag leaves money untouched.
 */
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Shops: the card shop (summons, the free summon), the goods shops (the mystery shop and the
    /// arena, raid boss, lost island and guild shops: view, refresh, buy) and sweep tickets.
    /// </summary>
    public partial class GameSession
    {
        private const int CARD_SHOP = 1;
        // The card shop's six bags, this server's rule (no table lists them), one per
        // EShopItemCardBagType: { bag id, type, money type, price (0: BaseSummonPrice per draw, less
        // a tenth for ten), draws, shopCardBag.description SType drawn from, free bag's wait in seconds }.
        // The normal bags cost coins, the special ones gold; the third of each is the free draw.
        private static readonly int[][] s_CardBags = new int[][]
        {
            new int[] { 1201, 1, GameEnum.MoneyType_Coin, 200, 1, 1, 0 },
            new int[] { 1211, 2, GameEnum.MoneyType_Coin, 1800, 10, 1, 0 },
            new int[] { 1221, 3, GameEnum.MoneyType_Coin, 0, 1, 1, 10 * 60 },
            new int[] { 1202, 4, GameEnum.MoneyType_Gold, 0, 1, 2, 0 },
            new int[] { 1212, 5, GameEnum.MoneyType_Gold, 0, 10, 2, 0 },
            new int[] { 1222, 6, GameEnum.MoneyType_Gold, 0, 1, 2, 24 * 3600 },
        };
        private const int FREE_DRAWS_PER_DAY = 5;

        // Goods shops: the offers shown at once, how often they change by themselves, and what a
        // refresh costs (the gold times the refreshes bought today plus one) and how many a day.
        private const int SHOP_GOODS = 6;
        private const int SHOP_RESTOCK_SECONDS = 3 * 3600;
        private const int SHOP_REFRESH_GOLD = 20;
        private const int SHOP_REFRESHES_PER_DAY = 10;
        private const string VIP_SHOP = "shop.VIP";
        private const string ARENA_SHOP = "shop.PVP";
        private const string BOSS_SHOP = "shop.Raidboss";
        private const string ISLAND_SHOP = "shop.LS";
        private const string GUILD_SHOP = "shop.Guild";

        /// <summary>The card shop (shop type 1) and the PvE event's box (the activity shop); other shop types are not kept here.</summary>
        private void RequestPlayerShopInfo(int shopType)
        {
            if (shopType == (int)SHOP_TYPE.SHOP_TYPE_ACTIVITY)
            {
                EventShopInfo();
                return;
            }
            if (shopType != CARD_SHOP)
            {
                Log("RequestPlayerShopInfo: no shop of type " + shopType + ", no reply");
                return;
            }
            SendFreeDraws();
            vectorShopItemInfos bags = new vectorShopItemInfos();
            foreach (int[] bag in s_CardBags)
            {
                SShopItemInfo info = new SShopItemInfo();
                info.ID = bag[0];
                info.type = bag[1];
                info.moneyType = bag[2];
                info.price = BagPrice(bag);
                info.totalTime = FreeWait(bag);
                long last;
                m_Player.FreeDrawTimes.TryGetValue(bag[0], out last);
                info.lastRanomCardTime = (int)last;
                bags.Add(info);
            }
            Client.On_SendShopRareitemTrackInfo(false, bags);
        }

        private void BuyCardBag(SBuyItemInfo buyInfo, int count)
        {
            if (buyInfo.itemID == EVENT_BOX_ID)
            {
                DrawEventBox(buyInfo, count);
                return;
            }
            int[] bag = FindCardBag(buyInfo.itemID);
            if (bag == null || bag[6] > 0)
            {
                Client.On_BuyItemResult(Error(EServerErrorType.eItemError_NoExist));
                return;
            }
            int price = BagPrice(bag);
            int money = bag[2] == GameEnum.MoneyType_Coin ? m_Player.Coin : m_Player.Gold;
            if (money < price)
            {
                Client.On_BuyItemResult(Error(bag[2] == GameEnum.MoneyType_Coin ? EServerErrorType.ESET_NotEnoughCoin : EServerErrorType.ESET_NotEnoughGold));
                return;
            }
            VecItemInfoSimple drawn = DrawCards(bag);
            if (drawn == null)
            {
                Client.On_BuyItemResult(Error(EServerErrorType.eItemError_CardBagFull));
                return;
            }
            if (bag[2] == GameEnum.MoneyType_Coin)
            {
                m_Player.Coin -= price;
            }
            else
            {
                m_Player.Gold -= price;
            }
            SendMoney();
            SendChanges();
            Client.On_BuyItemSuccAck(0, buyInfo, drawn);
            AfterSummon();
        }

        /// <summary>A free bag draws once its wait is over, up to FREE_DRAWS_PER_DAY a day in all.</summary>
        private void BuyCardBagForFree(SBuyItemInfo buyInfo)
        {
            int[] bag = FindCardBag(buyInfo.itemID);
            if (bag == null || bag[6] == 0)
            {
                Client.On_BuyItemResult(Error(EServerErrorType.eItemError_NoExist));
                return;
            }
            if (FreeDrawsToday() >= FREE_DRAWS_PER_DAY)
            {
                Client.On_BuyItemResult(Error(EServerErrorType.eExceedFreeDrawCount));
                return;
            }
            if (!FreeDrawReady(bag))
            {
                Client.On_BuyItemResult(Error(EServerErrorType.eCardbag_TimeNotEnough));
                return;
            }
            VecItemInfoSimple drawn = DrawCards(bag);
            if (drawn == null)
            {
                Client.On_BuyItemResult(Error(EServerErrorType.eItemError_CardBagFull));
                return;
            }
            long now = Clock.Unix(m_Now);
            m_Player.FreeDrawTimes[bag[0]] = now;
            m_Player.FreeDraws++;
            SendChanges();
            Client.On_UpdateLeftTimes(EKeyType._EGetCrystal, FreeDrawCounter());
            Client.On_UpdateFreeShopCardBagBegin(bag[0], 0, (int)now);
            Client.On_UpdateFreeDrawCount(FreeDrawsReady());
            Client.On_BuyShopCardBagForFreeAck(CARD_SHOP, buyInfo, drawn);
            AfterSummon();
        }

        private static int[] FindCardBag(int id)
        {
            foreach (int[] bag in s_CardBags)
            {
                if (bag[0] == id)
                {
                    return bag;
                }
            }
            return null;
        }

        private static int BagPrice(int[] bag)
        {
            if (bag[6] > 0)
            {
                return 0;
            }
            return bag[3] > 0 ? bag[3] : bag[4] == 1 ? GameEnum.BaseSummonPrice : GameEnum.BaseSummonPrice * bag[4] * 9 / 10;
        }

        /// <summary>The wait of a free bag; the gold bag's is shorter by the VIP level's GoldShortTime minutes.</summary>
        private int FreeWait(int[] bag)
        {
            if (bag[2] == GameEnum.MoneyType_Gold)
            {
                return Math.Max(0, bag[6] - Table.Int(m_Player.VipRow(), "GoldShortTime") * 60);
            }
            return bag[6];
        }

        private bool FreeDrawReady(int[] bag)
        {
            long last;
            m_Player.FreeDrawTimes.TryGetValue(bag[0], out last);
            return last + FreeWait(bag) <= Clock.Unix(m_Now);
        }

        private int FreeDrawsToday()
        {
            if (m_Player.FreeDrawDay != m_Now.Date)
            {
                m_Player.FreeDrawDay = m_Now.Date;
                m_Player.FreeDraws = 0;
            }
            return m_Player.FreeDraws;
        }

        /// <summary>The free draws that can be taken now (Panel_Top's badge).</summary>
        private int FreeDrawsReady()
        {
            int ready = 0;
            foreach (int[] bag in s_CardBags)
            {
                if (bag[6] > 0 && FreeDrawReady(bag))
                {
                    ready++;
                }
            }
            return Math.Min(ready, FREE_DRAWS_PER_DAY - FreeDrawsToday());
        }

        private keyValueInfo FreeDrawCounter()
        {
            keyValueInfo counter = new keyValueInfo();
            counter.getnum = FreeDrawsToday();
            counter.totalnum = FREE_DRAWS_PER_DAY;
            long last = 0;
            foreach (long time in m_Player.FreeDrawTimes.Values)
            {
                last = Math.Max(last, time);
            }
            counter.lastGetTime = last;
            return counter;
        }

        private void SendFreeDraws()
        {
            keyValueInfoMap counters = new keyValueInfoMap();
            counters[EKeyType._EGetCrystal.Get()] = FreeDrawCounter();
            Client.On_SendLeftTimeMap(counters);
            Client.On_UpdateFreeDrawCount(FreeDrawsReady());
        }

        /// <summary>
        /// Draws the bag's draws from its rows of shopCardBag.description and gives them; null, and
        /// nothing given, when they don't fit in the bags.
        /// </summary>
        private VecItemInfoSimple DrawCards(int[] bag)
        {
            List<Dictionary<string, string>> rows = m_World.Tables["shopCardBag.description"].Rows.FindAll(r => Table.Int(r, "SType") == bag[5]);
            VecItemInfoSimple drawn = new VecItemInfoSimple();
            List<int[]> items = new List<int[]>();
            for (int i = 0; i < bag[4] && rows.Count > 0; i++)
            {
                Dictionary<string, string> row = rows[Random.Shared.Next(rows.Count)];
                itemInfoSimple item = new itemInfoSimple();
                item.itemID = Table.Int(row, "PropId");
                item.Count = Table.Int(row, "PropNum");
                drawn.Add(item);
                items.Add(new int[] { item.itemID, item.Count });
            }
            return GiveAll(items.ToArray()) ? drawn : null;
        }

        private void AfterSummon()
        {
            TrackMission(GameEnum.MissionTrackType_lottery, 1);
            CheckAchievements();
        }

        // The goods shops. Each answers with its own replies; the rules are shared below.

        private void VipShop_request()
        {
            ShopStock stock = Stock(VIP_SHOP);
            Client.On_VipShop_request_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void VipShop_refresh()
        {
            int error = RefreshShop(VIP_SHOP);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_VipShop_refresh_failed(Error(error));
                return;
            }
            ShopStock stock = Stock(VIP_SHOP);
            Client.On_VipShop_refresh_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void VipShop_buy(int Postion, int Id)
        {
            int error = BuyGoods(VIP_SHOP, Postion, Id);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_VipShop_buy_failed(Error(error));
                return;
            }
            Client.On_VipShop_buy_succeed(Postion, Id, Stock(VIP_SHOP).Items[Postion].BuyCount);
        }

        private void ArenaPvpShop_request()
        {
            ShopStock stock = Stock(ARENA_SHOP);
            Client.On_ArenaPvpShop_request_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void ArenaPvpShop_refresh()
        {
            int error = RefreshShop(ARENA_SHOP);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_ArenaPvpShop_refresh_failed(Error(error));
                return;
            }
            ShopStock stock = Stock(ARENA_SHOP);
            Client.On_ArenaPvpShop_refresh_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void ArenaPvpShop_buy(int Postion, int Id)
        {
            int error = BuyGoods(ARENA_SHOP, Postion, Id);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_ArenaPvpShop_buy_failed(Error(error));
                return;
            }
            Client.On_UpdatePvpMoney((uint)m_Player.PvpMoney);
            Client.On_ArenaPvpShop_buy_succeed(Postion, Id, Stock(ARENA_SHOP).Items[Postion].BuyCount);
        }

        private void RaidBossShop_request()
        {
            ShopStock stock = Stock(BOSS_SHOP);
            Client.On_RaidBossShop_request_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void RaidBossShop_refresh()
        {
            int error = RefreshShop(BOSS_SHOP);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_RaidBossShop_refresh_failed(Error(error));
                return;
            }
            ShopStock stock = Stock(BOSS_SHOP);
            Client.On_RaidBossShop_refresh_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void RaidBossShop_buy(int Postion, int Id)
        {
            int error = BuyGoods(BOSS_SHOP, Postion, Id);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_RaidBossShop_buy_failed(Error(error));
                return;
            }
            Client.On_UpdateEnergyStone(m_Player.EnergyStone);
            Client.On_RaidBossShop_buy_succeed(Postion, Id, Stock(BOSS_SHOP).Items[Postion].BuyCount);
        }

        private void LostIslandShop_request()
        {
            ShopStock stock = Stock(ISLAND_SHOP);
            Client.On_LostIslandShop_request_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void LostIslandShop_refresh()
        {
            int error = RefreshShop(ISLAND_SHOP);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_LostIslandShop_refresh_failed(Error(error));
                return;
            }
            ShopStock stock = Stock(ISLAND_SHOP);
            Client.On_LostIslandShop_refresh_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void LostIslandShop_buy(int Postion, int Id)
        {
            int error = BuyGoods(ISLAND_SHOP, Postion, Id);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_LostIslandShop_buy_failed(Error(error));
                return;
            }
            Client.On_updateHonor(m_Player.Honor);
            Client.On_LostIslandShop_buy_succeed(Postion, Id, Stock(ISLAND_SHOP).Items[Postion].BuyCount);
        }

        /// <summary>The guild shop is its members' only.</summary>
        private void GuildShop_request()
        {
            if (m_Player.Guild == null)
            {
                Client.On_GuildShop_request_failed(Error(EServerErrorType.eGuild_JoinGuildFirst));
                return;
            }
            ShopStock stock = Stock(GUILD_SHOP);
            Client.On_GuildShop_request_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void GuildShop_refresh()
        {
            int error = m_Player.Guild == null ? EServerErrorType.eGuild_JoinGuildFirst : RefreshShop(GUILD_SHOP);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildShop_refresh_failed(Error(error));
                return;
            }
            ShopStock stock = Stock(GUILD_SHOP);
            Client.On_GuildShop_refresh_succeed((uint)stock.NextRefresh, stock.RefreshesToday, RefreshCost(stock), false, stock.Items);
        }

        private void GuildShop_buy(int Postion, int Id)
        {
            int error = m_Player.Guild == null ? EServerErrorType.eGuild_JoinGuildFirst : BuyGoods(GUILD_SHOP, Postion, Id);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildShop_buy_failed(Error(error));
                return;
            }
            Client.On_Guild_DedicateUpdate(m_Player.GuildDedicate);
            Client.On_GuildShop_buy_succeed(Postion, Id, Stock(GUILD_SHOP).Items[Postion].BuyCount);
        }

        /// <summary>The shop's goods, restocked when their time is up; its refresh count starts again each day.</summary>
        private ShopStock Stock(string shop)
        {
            ShopStock stock;
            if (!m_Player.Shops.TryGetValue(shop, out stock))
            {
                stock = new ShopStock();
                m_Player.Shops[shop] = stock;
            }
            if (stock.RefreshDay != m_Now.Date)
            {
                stock.RefreshDay = m_Now.Date;
                stock.RefreshesToday = 0;
            }
            if (Clock.Unix(m_Now) >= stock.NextRefresh)
            {
                Restock(shop, stock);
            }
            return stock;
        }

        /// <summary>New goods, none bought: SHOP_GOODS rows of the shop's table picked at random, in table order.</summary>
        private void Restock(string shop, ShopStock stock)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>(m_World.Tables[shop].Rows);
            while (rows.Count > SHOP_GOODS)
            {
                rows.RemoveAt(Random.Shared.Next(rows.Count));
            }
            stock.Items.Clear();
            foreach (Dictionary<string, string> row in rows)
            {
                ShopItem_struct goods = new ShopItem_struct();
                goods.Postion = stock.Items.Count;
                goods.Id = Table.Int(row, "ID");
                stock.Items.Add(goods);
            }
            stock.NextRefresh = Clock.Unix(m_Now) + SHOP_RESTOCK_SECONDS;
        }

        private static int RefreshCost(ShopStock stock)
        {
            return SHOP_REFRESH_GOLD * (stock.RefreshesToday + 1);
        }

        private int RefreshShop(string shop)
        {
            ShopStock stock = Stock(shop);
            if (stock.RefreshesToday >= SHOP_REFRESHES_PER_DAY)
            {
                return EServerErrorType.eShop_CanNotRefreshMoreTimes;
            }
            int cost = RefreshCost(stock);
            if (m_Player.Gold < cost)
            {
                return EServerErrorType.eGS_LessMoney_Gold;
            }
            m_Player.Gold -= cost;
            stock.RefreshesToday++;
            Restock(shop, stock);
            SendMoney();
            return EServerErrorType.eSuccess;
        }

        /// <summary>
        /// Buys the goods at a position: the table row's Count of its ItemID (or of its gift pack) for
        /// its Money in the shop's currency, up to Normalbuycount times, from its VipLevel on (the
        /// player's VIP level in the mystery shop, the guild's level in the guild shop).
        /// </summary>
        private int BuyGoods(string shop, int position, int id)
        {
            ShopStock stock = Stock(shop);
            if (position < 0 || position >= stock.Items.Count || stock.Items[position].Id != id)
            {
                return EServerErrorType.eShop_PostionNotThisId;
            }
            ShopItem_struct goods = stock.Items[position];
            Dictionary<string, string> row = m_World.Tables[shop].Find("ID", id);
            if (goods.BuyCount >= Table.Int(row, "Normalbuycount"))
            {
                return EServerErrorType.eShop_CanNotBuyMoreTimes;
            }
            if (shop == VIP_SHOP && m_Player.VipLevel < Table.Int(row, "VipLevel"))
            {
                return EServerErrorType.eVIPlevel_notEnough;
            }
            if (shop == GUILD_SHOP && m_Player.Guild.Level < Table.Int(row, "VipLevel"))
            {
                return EServerErrorType.eShop_GuildLevelSoLow;
            }
            int price = Table.Int(row, "Money");
            if (ShopMoney(shop) < price)
            {
                return shop == VIP_SHOP ? EServerErrorType.eGS_LessMoney_Gold : shop == ARENA_SHOP ? EServerErrorType.ePvpShop_LessPvpMoney
                    : shop == ISLAND_SHOP ? EServerErrorType.eLostShop_NotEnoughHonor : shop == GUILD_SHOP ? EServerErrorType.eShop_GuildSelfMoney
                    : EServerErrorType.eExchange_LessEnergyStone;
            }
            int item = Table.Int(row, "ItemID") != 0 ? Table.Int(row, "ItemID") : Table.Int(row, "GiftId");
            if (!m_Player.GiveItem(item, Table.Int(row, "Count")))
            {
                return EServerErrorType.eItemError_BagFull;
            }
            PayShopMoney(shop, price);
            goods.BuyCount++;
            SendMoney();
            SendChanges();
            CheckAchievements();
            return EServerErrorType.eSuccess;
        }

        private int ShopMoney(string shop)
        {
            switch (shop)
            {
                case ARENA_SHOP: return m_Player.PvpMoney;
                case BOSS_SHOP: return m_Player.EnergyStone;
                case ISLAND_SHOP: return m_Player.Honor;
                case GUILD_SHOP: return m_Player.GuildDedicate;
                default: return m_Player.Gold;
            }
        }

        private void PayShopMoney(string shop, int price)
        {
            switch (shop)
            {
                case ARENA_SHOP: m_Player.PvpMoney -= price; break;
                case BOSS_SHOP: m_Player.EnergyStone -= price; break;
                case ISLAND_SHOP: m_Player.Honor -= price; break;
                case GUILD_SHOP: m_Player.GuildDedicate -= price; break;
                default: m_Player.Gold -= price; break;
            }
        }

        /// <summary>Sweep tickets at GameEnum.PurgeTicketPrice gold each.</summary>
        private void BuySweepTicketRequest(int num)
        {
            if (num < 1)
            {
                Client.On_BuySweepTicketResult(Error(EServerErrorType.eItemError_NoExist));
                return;
            }
            if (m_Player.Gold < num * GameEnum.PurgeTicketPrice)
            {
                Client.On_BuySweepTicketResult(Error(EServerErrorType.ServerErrorType_GoldNotEnough));
                return;
            }
            if (!m_Player.GiveItem(GameEnum.SweepTicketID, num))
            {
                Client.On_BuySweepTicketResult(Error(EServerErrorType.eItemError_BagFull));
                return;
            }
            m_Player.Gold -= num * GameEnum.PurgeTicketPrice;
            SendMoney();
            SendChanges();
            Client.On_BuySweepTicketResult(Error(EServerErrorType.eSuccess));
        }
    }
}
