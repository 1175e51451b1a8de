using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Guild members' dealings with each other: the energy they give each other (kept with the
    /// friends' energy, Player.EnergySent / EnergyWaiting, under the same daily limit) and the cards
    /// they lend the guild for hire.
    /// </summary>
    public partial class GameSession
    {
        // A lent card's price: each hire costs the hirer HIRE_PRICE coins per card level, and lending
        // earns the owner HIRE_TIME_PRICE coins per card level each half hour.
        private const int HIRE_PRICE = 100;
        private const int HIRE_TIME_PRICE = 10;
        private const int HIRE_TIME_STEP = 30 * 60;

        /// <summary>What the player holds with another member: energy given and waiting, and the member's hired cards used.</summary>
        private SGuildMemberUseInfo MemberUse(Player of, Player member)
        {
            SGuildMemberUseInfo use = new SGuildMemberUseInfo();
            use.playerID = member.Id;
            use.nickname = member.Nickname;
            long sent;
            if (of.EnergySent.TryGetValue(member, out sent) && sent >= Clock.Unix(m_Now.Date))
            {
                // Energy goes once a game day: the next can go when the day ends.
                use.sendTime = Clock.DayEnd(m_Now);
            }
            long waiting;
            if (of.EnergyWaiting.TryGetValue(member, out waiting))
            {
                use.recvTime = waiting + Player.ENERGY_KEEP_SECONDS;
                use.recvValue = GameEnum.SendEnergyHopeNum;
            }
            return use;
        }

        private void GetPlayerUseCard()
        {
            MapGuildMemberUseInfo uses = new MapGuildMemberUseInfo();
            if (m_Player.Guild != null)
            {
                foreach (Player member in m_Player.Guild.Members)
                {
                    if (member != m_Player)
                    {
                        uses[member.Id] = MemberUse(m_Player, member);
                    }
                }
            }
            Client.On_GetPlayerUseCardResult(uses);
        }

        /// <summary>The guild member of the given id other than the player; null if none.</summary>
        private Player OtherMember(long playerID)
        {
            Guild guild = m_Player.Guild;
            Player member = guild == null ? null : guild.Find(guild.Members, playerID);
            return member == m_Player ? null : member;
        }

        private void GiveEnergy(long playerID, int energy)
        {
            Player member = OtherMember(playerID);
            long sent;
            int error = member == null ? EServerErrorType.eGuild_NotThisMan
                : m_Player.EnergySent.TryGetValue(member, out sent) && sent >= Clock.Unix(m_Now.Date) ? EServerErrorType.eFriendError_HaveGiveEnergy
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                long now = Clock.Unix(m_Now);
                m_Player.EnergySent[member] = now;
                member.EnergyWaiting[m_Player] = now;
                Client.On_udpatePlayerUseInfo(MemberUse(m_Player, member));
                ToPlayer(member, c => c.On_udpatePlayerUseInfo(MemberUse(member, m_Player)));
            }
            Client.On_GiveEnergyResult(Error(error));
        }

        private void GetEnergy(long playerID)
        {
            Player member = OtherMember(playerID);
            long waiting;
            int error = member == null ? EServerErrorType.eGuild_NotThisMan
                : !m_Player.EnergyWaiting.TryGetValue(member, out waiting) || waiting + Player.ENERGY_KEEP_SECONDS <= Clock.Unix(m_Now) ? EServerErrorType.eFriendError_HaveGetEnergy
                : m_Player.FriendEnergyGot >= GameEnum.GetEnergyMax ? EServerErrorType.eFriendError_HaveGetEnergy
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.EnergyWaiting.Remove(member);
                m_Player.UpdateEnergy(m_Now);
                m_Player.Energy += GameEnum.SendEnergyHopeNum;
                m_Player.FriendEnergyGot++;
                SendEnergy();
                Client.On_UpdateFriendEnergyGetNum(m_Player.FriendEnergyGot);
                Client.On_udpatePlayerUseInfo(MemberUse(m_Player, member));
            }
            Client.On_GetEnergyResult(playerID, Error(error));
        }

        /// <summary>The cards other members lend, by member.</summary>
        private void GetHireCardList()
        {
            MapPlayerHireCardInfo cards = new MapPlayerHireCardInfo();
            if (m_Player.Guild != null)
            {
                foreach (Player member in m_Player.Guild.Members)
                {
                    if (member != m_Player && member.HireCards.Count > 0)
                    {
                        cards[member.Id] = member.HireCards;
                    }
                }
            }
            Client.On_GetHireCardListResult(cards);
        }

        private void GetPlayerHireCard()
        {
            Client.On_GetPlayerHireCardResult(m_Player.HireCards);
        }

        /// <summary>Lends a card of the card bag to the guild, up to the VIP level's EmployeMaxNum cards.</summary>
        private void SetHireCard(byte bagID, uint slot)
        {
            SItemInfo card = bagID == GameEnum.BAG_CARD ? Player.FindItem(m_Player.CardBag, (int)slot) : null;
            int error = m_Player.Guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : card == null ? EServerErrorType.eEquip_CardNotExist
                : m_Player.HireCards.ContainsKey((int)slot) || m_Player.HireCards.Count >= Table.Int(m_Player.VipRow(), "EmployeMaxNum") ? EServerErrorType.eGuild_NoAuthorization
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_SetHireCardResult(Error(error));
                return;
            }
            SHireCardInfo hire = new SHireCardInfo();
            hire.cardInfo = card;
            hire.setTime = Clock.Unix(m_Now);
            hire.sellPrice = HIRE_PRICE * card.level;
            hire.timePrice = HIRE_TIME_PRICE * card.level;
            m_Player.HireCards[(int)slot] = hire;
            Client.On_GetPlayerHireCardResult(m_Player.HireCards);
            Client.On_SetHireCardResult(Error(EServerErrorType.eSuccess));
            ToGuild(m_Player.Guild, c => c.On_udpateGuildHireCardInfo(hire, m_Player.Id, (int)slot, new EOpreateType(EOpreateType.OP_ADD)), m_Player);
        }

        /// <summary>
        /// The lent card a battle request names (SMemberCard: the owner and the card's place in their
        /// hire list; owner 0 for none), and its owner; null for none. error tells why a card named
        /// can't be hired: it isn't lent (any more), or the player lacks the coins of its sellPrice.
        /// </summary>
        private SHireCardInfo FindHire(SMemberCard memberCard, out Player owner, out int error)
        {
            SHireCardInfo hire = null;
            owner = memberCard.playerID == 0 ? null : OtherMember(memberCard.playerID);
            error = memberCard.playerID == 0 ? EServerErrorType.eSuccess
                : owner == null || !owner.HireCards.TryGetValue(memberCard.slotID, out hire) ? EServerErrorType.eEquip_CardNotExist
                : m_Player.Coin < hire.sellPrice ? EServerErrorType.eGS_LessMoney_Coin
                : EServerErrorType.eSuccess;
            return error == EServerErrorType.eSuccess ? hire : null;
        }

        /// <summary>A hire is paid: its sellPrice goes from the player's coins to what the card earned its owner (sellMoney, paid out when it is taken back).</summary>
        private void PayHire(Player owner, SHireCardInfo hire)
        {
            m_Player.Coin -= hire.sellPrice;
            hire.sellMoney += hire.sellPrice;
            SendMoney();
            ToPlayer(owner, c => c.On_GetPlayerHireCardResult(owner.HireCards));
        }

        /// <summary>Takes a lent card back; the owner gets what hires earned and the half hours it was lent.</summary>
        private void UnsetHireCard(int slot)
        {
            SHireCardInfo hire;
            if (!m_Player.HireCards.TryGetValue(slot, out hire))
            {
                Client.On_UnsetHireCardResult(0, 0, Error(EServerErrorType.eEquip_CardNotExist));
                return;
            }
            int timeMoney = (int)((Clock.Unix(m_Now) - hire.setTime) / HIRE_TIME_STEP) * hire.timePrice;
            m_Player.HireCards.Remove(slot);
            m_Player.Coin += hire.sellMoney + timeMoney;
            SendMoney();
            Client.On_GetPlayerHireCardResult(m_Player.HireCards);
            Client.On_UnsetHireCardResult(hire.sellMoney, timeMoney, Error(EServerErrorType.eSuccess));
            if (m_Player.Guild != null)
            {
                ToGuild(m_Player.Guild, c => c.On_udpateGuildHireCardInfo(hire, m_Player.Id, slot, new EOpreateType(EOpreateType.OP_REMOVE)), m_Player);
            }
        }
    }
}
