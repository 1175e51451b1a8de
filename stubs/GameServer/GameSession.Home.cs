namespace GameServer
{
    /// <summary>Home: the player's own figures (money, VIP, energy, bags, teams, details) and the home screen's requests.</summary>
    public partial class GameSession
    {
        private void GetMaxHopeBuyNumReq()
        {
            Client.On_GetMaxHopeBuyNumResult(Table.Int(m_Player.VipRow(), "BuyHopeNum"));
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
            details.tutorial = p.Tutorial;
            details.soul = p.Soul;
            details.pvpLeftNum = p.PvpLeftNum;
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
