/*
 * Handles the home screen's purchases and sends the player's own figures to the client. Energy
 * purchases and touchstone coin exchanges take gold at prices read from the conversionnum tables,
 * and each adds to a purchase count that is checked against a limit from the player's VIP row. The
 * Send methods read m_Player and pass the values to the matching Client notification. SendChanges
 * goes through Player.Changed and sends each distinct changed slot once, as an update if the slot
 * still holds an item or as a removal if it does not, then clears the list.
 */
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>Home: the player's own figures (money, VIP, energy, bags, teams, details) and the home screen's requests.</summary>
    public partial class GameSession
    {
        private const int UNLIMITED = 999999;
        // conversionnum.change types.
        private const int CHANGE_HOPE = 0;
        /// <summary>One touchstone exchange in this many is critical.</summary>
        private const int TOUCHSTONE_CRIT = 10;
        private static readonly Random s_CritRandom = new Random();

        private void GetMaxHopeBuyNumReq()
        {
            Client.On_GetMaxHopeBuyNumResult(Table.Int(m_Player.VipRow(), "BuyHopeNum"));
        }

        /// <summary>
        /// Buys energy for gold: as many times a day as the VIP level's BuyHopeNum allows, the n-th
        /// purchase of the day at conversionnum.change's price for n (the dearest past the table); the
        /// energy refills by the level's maximum.
        /// </summary>
        private void BuyHopeReq()
        {
            int max = Table.Int(m_Player.VipRow(), "BuyHopeNum");
            if (max != UNLIMITED && m_Player.HopeBought >= max)
            {
                Client.On_BuyHopeResult(Error(EServerErrorType.eCannotBuyMore));
                return;
            }
            int price = ChangePrice(CHANGE_HOPE, m_Player.HopeBought + 1);
            if (m_Player.Gold < price)
            {
                Client.On_BuyHopeResult(Error(EServerErrorType.eGS_LessMoney_Gold));
                return;
            }
            m_Player.Gold -= price;
            m_Player.HopeBought++;
            m_Player.UpdateEnergy(m_Now);
            m_Player.Energy += m_Player.MaxEnergy;
            SendMoney();
            SendEnergy();
            Client.On_BuyHopeResult(Error(EServerErrorType.eSuccess));
        }

        private int ChangePrice(int type, int num)
        {
            int price = 0;
            foreach (Dictionary<string, string> row in m_World.Tables["conversionnum.change"].Rows)
            {
                if (Table.Int(row, "Type") != type)
                {
                    continue;
                }
                if (Table.Int(row, "Num") == num)
                {
                    return Table.Int(row, "NeedGold");
                }
                price = Math.Max(price, Table.Int(row, "NeedGold"));
            }
            return price;
        }

        /// <summary>One touchstone exchange: gold for coins at the day's next conversionnum.Touchstone row.</summary>
        private void BuyCoinReq()
        {
            SBuyCoinData data;
            EServerErrorType result = ExchangeCoin(out data);
            SendMoney();
            Client.On_BuyCoinResult(result, data ?? new SBuyCoinData());
        }

        /// <summary>Up to ten exchanges at once, each at its own price, while the day's exchanges and the gold last.</summary>
        private void BuyCoinSupperReq()
        {
            vectorBuyCoinData list = new vectorBuyCoinData();
            EServerErrorType result = Error(EServerErrorType.eSuccess);
            for (int i = 0; i < 10; i++)
            {
                SBuyCoinData data;
                EServerErrorType one = ExchangeCoin(out data);
                if (data == null)
                {
                    if (list.Count == 0)
                    {
                        result = one;
                    }
                    break;
                }
                list.Add(data);
            }
            SendMoney();
            Client.On_BuyCoinSupperResult(result, list);
        }

        /// <summary>
        /// The n-th exchange of the day costs NeedGold and gives ChangeCoin of conversionnum.Touchstone
        /// row n (the last row past the table), up to the VIP level's TouchStone a day. One in
        /// TOUCHSTONE_CRIT is a critical exchange that gives double coins. Null data on failure.
        /// </summary>
        private EServerErrorType ExchangeCoin(out SBuyCoinData data)
        {
            data = null;
            Table rates = m_World.Tables["conversionnum.Touchstone"];
            if (m_Player.CoinBought >= Table.Int(m_Player.VipRow(), "TouchStone") || rates.Rows.Count == 0)
            {
                return Error(EServerErrorType.eCannotBuyMore);
            }
            Dictionary<string, string> rate = rates.Find("ID", m_Player.CoinBought + 1) ?? rates.Rows[rates.Rows.Count - 1];
            int gold = Table.Int(rate, "NeedGold");
            if (m_Player.Gold < gold)
            {
                return Error(EServerErrorType.eGS_LessMoney_Gold);
            }
            data = new SBuyCoinData();
            data.gold = gold;
            data.isCrit = s_CritRandom.Next(TOUCHSTONE_CRIT) == 0;
            data.coin = Table.Int(rate, "ChangeCoin") * (data.isCrit ? 2 : 1);
            m_Player.Gold -= gold;
            m_Player.Coin += data.coin;
            m_Player.CoinBought++;
            return Error(EServerErrorType.eSuccess);
        }

        /// <summary>Sends what changed in the bags (Player.Changed): each changed slot's item, or its removal.</summary>
        private void SendChanges()
        {
            HashSet<KeyValuePair<SBagInfo, int>> sent = new HashSet<KeyValuePair<SBagInfo, int>>();
            foreach (KeyValuePair<SBagInfo, int> change in m_Player.Changed)
            {
                if (!sent.Add(change))
                {
                    continue;
                }
                SItemInfo item = Player.FindItem(change.Key, change.Value);
                if (item != null)
                {
                    Client.On_NotifyItemUpdate((byte)change.Key.bagID, item);
                }
                else
                {
                    Client.On_NotifyItemDestroy((byte)change.Key.bagID, (uint)change.Value);
                }
            }
            m_Player.Changed.Clear();
        }

        private void SendSkillPoints()
        {
            m_Player.UpdateSkillPoints(m_Now);
            Client.On_UpdateSkillPoint((uint)m_Player.SkillPoint, Player.SKILL_POINT_MAX, (ulong)m_Player.SkillPointTime);
        }

        private void SendMoney()
        {
            SMoneyInfo money = new SMoneyInfo();
            money.coin = (uint)m_Player.Coin;
            money.gold = (uint)m_Player.Gold;
            Client.On_UpdateMoneyInfo(money);
        }

        private void SendVip()
        {
            SVipInfo vip = new SVipInfo();
            vip.vipLevel = m_Player.VipLevel;
            vip.vipGold = m_Player.VipGold;
            Client.On_UpdateVIPInfo(vip);
        }

        private void SendEnergy()
        {
            m_Player.UpdateEnergy(m_Now);
            Client.On_UpdateUserEnergy((uint)m_Player.Energy, (uint)m_Player.MaxEnergy, (ulong)m_Player.EnergyTime);
        }

        private void SendBags()
        {
            SBagGroup bags = new SBagGroup();
            bags.cardbag = m_Player.CardBag;
            bags.bankbag = m_Player.BankBag;
            bags.realEquipbag = m_Player.EquipmentBag;
            Client.On_SendBagInfo(bags);
        }

        private void SendTeams()
        {
            SCardArry teams = new SCardArry();
            teams.carArray = m_Player.Teams;
            Client.On_SendCardArrayInfo(teams);
        }

        private void SendDetails()
        {
            Player p = m_Player;
            p.UpdateEnergy(m_Now);
            SendSkillPoints();
            SAccountDetailInfo details = new SAccountDetailInfo();
            details.nickname = p.Nickname;
            details.level = (uint)p.Level;
            details.exp = (uint)p.Exp;
            details.nextexp = (uint)p.NextExp;
            details.energy = (uint)p.Energy;
            details.lastupdateEnergy = p.EnergyTime;
            details.mission = p.Mission;
            details.hardMission = p.HardMission;
            details.nightmareMission = p.NightmareMission;
            details.skillPoint = p.SkillPoint;
            details.lastUpdateSkillPoint = p.SkillPointTime;
            details.tutorial = p.Tutorial;
            details.soul = p.Soul;
            details.pvpLeftNum = p.PvpLeftNum;
            details.pvpNextTime = (int)p.PvpNextTime;
            details.pvpRank = p.PvpRank;
            details.pvpMoney = p.PvpMoney;
            details.honor = p.Honor;
            details.bossLeftNum = p.BossLeftNum;
            details.energyStone = p.EnergyStone;
            details.isFirstCharged = p.FirstCharged;
            details.isGotten = p.FirstChargeRewardTaken;
            details.friendreferrer = p.FriendReferrer;
            details.getEnergyNum = p.FriendEnergyGot;
            details.ExpeditionEnergy = p.ExpeditionEnergy;
            Client.On_UpdateAccountDetailsInfo(details);
        }
    }
}
