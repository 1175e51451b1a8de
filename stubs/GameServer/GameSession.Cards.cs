/*
 * Handles the card and team requests of a session. Each request method checks the player's bags,
 * teams, level, money and the tables in m_World.Tables. On the first failed check it answers
 * through Client with an error code; otherwise it changes m_Player and then sends SendChanges,
 * SendMoney or SendSkillPoints and a success result. Team edits end in SetTeam, which stores the
 * team and pushes it with On_UpdateCardArrayInfo, and KeepLeader first makes the lowest position
 * of a team with no leader its leader. LevelUpCard and UseDevilFruit total the pieces asked from
 * each bank slot during their checks and take them only after every check has passed. TakeAll
 * checks every holding before it takes any item, and RaiseSkill does one skill step, which
 * AutoLevelUpSkill repeats until it fails. OfferSoul stores a gold offer per level in SoulOffers,
 * and SellSoulRequest removes that offer once and records the level in SoulsSold.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// Cards and teams: line-ups and leaders, levelling with EXP items, evolving, skills and skill
    /// points, devil fruit, merging card shards, selling, and selling a soul after a level-up.
    /// </summary>
    public partial class GameSession
    {
        /// <summary>Gold a skill point costs (the price Panel_CardSkillPointAdd shows).</summary>
        private const int SKILL_POINT_GOLD = 5;
        /// <summary>Gold a soul sells for, per player level (this server's rule; no table names it).</summary>
        private const int SOUL_GOLD_PER_LEVEL = 5;

        #region Teams

        /// <summary>
        /// Puts the given cards (bag slot, -1 for none) into the positions of a team, no two alike
        /// (RealId); the leader keeps leading while in it.
        /// </summary>
        private void linktoCardArray(uint srcBagID, vectorInt srcSlotList, byte dstBagID, vectorInt dstSlotList, long mineID)
        {
            if (mineID != 0)
            {
                LinkMineCards(srcSlotList, mineID);
                return;
            }
            CardArrayCardInfoMap old;
            if (srcBagID != m_Player.CardBag.bagID || !m_Player.Teams.TryGetValue(dstBagID, out old) || srcSlotList.Count != dstSlotList.Count)
            {
                Client.On_linktoCardArrayResult(Error(EServerErrorType.eItemError_CardSlot_NoExist));
                return;
            }
            CardArrayCardInfoMap team = new CardArrayCardInfoMap();
            for (int i = 0; i < srcSlotList.Count; i++)
            {
                int slot = (int)srcSlotList[i];
                int position = (int)dstSlotList[i];
                if (slot < 0)
                {
                    continue;
                }
                if (m_Player.FindCard(slot) == null || position < 0 || position >= GameEnum.TeamMaxNum)
                {
                    Client.On_linktoCardArrayResult(Error(EServerErrorType.eItemError_CardSlot_NoExist));
                    return;
                }
                if (team.Values.Any(p => RealId(m_Player.FindCard(p.slot).ID) == RealId(m_Player.FindCard(slot).ID)))
                {
                    Client.On_linktoCardArrayResult(Error(EServerErrorType.eItemError_AlreadyAdded));
                    return;
                }
                SCardArrayCardInfo card = new SCardArrayCardInfo();
                card.slot = slot;
                card.isLeader = old.Values.Any(p => p.isLeader && p.slot == slot);
                team[(uint)position] = card;
            }
            KeepLeader(team);
            SetTeam(dstBagID, team);
            Client.On_linktoCardArrayResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>Team 1 becomes the strongest cards (CardStrength), one of each kind (RealId), the leader's position kept.</summary>
        private void selectMaxPowerCardArray()
        {
            CardArrayCardInfoMap old = m_Player.Teams[1];
            uint leader = old.Where(p => p.Value.isLeader).Select(p => p.Key).FirstOrDefault();
            List<SItemInfo> cards = m_Player.CardBag.iteminfos.Cast<SItemInfo>()
                .Where(c => m_Player.ItemType(c.ID) == Player.ITEM_CARD)
                .OrderByDescending(CardStrength)
                .GroupBy(c => RealId(c.ID)).Select(g => g.First())
                .Take(GameEnum.TeamMaxNum).ToList();
            CardArrayCardInfoMap team = new CardArrayCardInfoMap();
            vectorInt slots = new vectorInt();
            for (int i = 0; i < GameEnum.TeamMaxNum; i++)
            {
                slots.Add(i < cards.Count ? cards[i].slot : -1);
                if (i < cards.Count)
                {
                    SCardArrayCardInfo position = new SCardArrayCardInfo();
                    position.slot = cards[i].slot;
                    position.isLeader = i == leader;
                    team[(uint)i] = position;
                }
            }
            KeepLeader(team);
            m_Player.Teams[1] = team;
            Client.On_selectMaxPowerCardArrayResult(slots, Error(EServerErrorType.eSuccess));
        }

        /// <summary>A card's rank for the strongest team: rarity, then level, then its four stats at that level.</summary>
        private double CardStrength(SItemInfo card)
        {
            Dictionary<string, string> row = m_Player.CardRow(card.ID);
            double stats = 0;
            foreach (string stat in new string[] { "VIT", "STR", "AGI", "INT" })
            {
                double delta;
                double.TryParse(row[stat + "delta"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out delta);
                stats += Table.Int(row, stat) + delta * card.level;
            }
            return Table.Int(row, "Rarity") * 1e6 + card.level * 1e3 + stats;
        }

        /// <summary>Restores a team to the default line-up, team 1's.</summary>
        private void selectDefCardArray(int teamID)
        {
            if (!m_Player.Teams.ContainsKey((uint)teamID) || teamID < 1 || teamID >= GameEnum.TeamLockLevel.Length)
            {
                Client.On_selectDefCardArrayResult(Error(EServerErrorType.eItemError_CardSlot_NoExist));
                return;
            }
            if (m_Player.Level < GameEnum.TeamLockLevel[teamID])
            {
                Client.On_selectDefCardArrayResult(Error(EServerErrorType.eGS_LevelNotMatch));
                return;
            }
            CardArrayCardInfoMap team = new CardArrayCardInfoMap();
            foreach (KeyValuePair<uint, SCardArrayCardInfo> position in m_Player.Teams[1])
            {
                SCardArrayCardInfo copy = new SCardArrayCardInfo();
                copy.slot = position.Value.slot;
                copy.isLeader = position.Value.isLeader;
                team[position.Key] = copy;
            }
            SetTeam((uint)teamID, team);
            Client.On_selectDefCardArrayResult(Error(EServerErrorType.eSuccess));
        }

        private void selectCaptainCard(int bagID, int slot)
        {
            CardArrayCardInfoMap team;
            if (!m_Player.Teams.TryGetValue((uint)bagID, out team) || !team.ContainsKey((uint)slot))
            {
                Client.On_selectCaptainCardResult(Error(EServerErrorType.eItemError_CardSlot_NoExist));
                return;
            }
            foreach (KeyValuePair<uint, SCardArrayCardInfo> position in team)
            {
                position.Value.isLeader = position.Key == (uint)slot;
            }
            SetTeam((uint)bagID, team);
            Client.On_selectCaptainCardResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>Takes the card out of a team position; a team keeps at least one card.</summary>
        private void UnEquipCardArray(byte bagID, uint slot)
        {
            CardArrayCardInfoMap team;
            if (!m_Player.Teams.TryGetValue(bagID, out team) || !team.ContainsKey(slot) || team.Count == 1)
            {
                Client.On_UnEquipCardArrayResult(Error(EServerErrorType.eItemError_UnEquipCardArray_valid_slot));
                return;
            }
            team.Remove(slot);
            KeepLeader(team);
            SetTeam(bagID, team);
            Client.On_UnEquipCardArrayResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>What tells cards apart in a team (the client's CardTool.CardRealID): no two of a team share it.</summary>
        private static int RealId(int cardId)
        {
            return cardId / 1000 % 1000;
        }

        /// <summary>A team with cards and no leader gets its first position as leader.</summary>
        private static void KeepLeader(CardArrayCardInfoMap team)
        {
            if (team.Count > 0 && !team.Values.Any(p => p.isLeader))
            {
                team[team.Keys.Min()].isLeader = true;
            }
        }

        private void SetTeam(uint teamID, CardArrayCardInfoMap team)
        {
            m_Player.Teams[teamID] = team;
            Client.On_UpdateCardArrayInfo((int)teamID, team);
        }

        #endregion

        #region Level, evolve, skills

        /// <summary>
        /// Feeds EXP items (bank slot and count) to a card: each gives and costs in coins its
        /// Props.General IntParam. The card levels up to the player's level at most, and fills that
        /// level's EXP but for one point.
        /// </summary>
        private void LevelUpCard(byte bagID, uint slot, VectorItemSlotCount materialList)
        {
            SItemInfo card = bagID == m_Player.CardBag.bagID ? m_Player.FindCard((int)slot) : null;
            if (card == null)
            {
                Client.On_LevelUpCardResult(Error(EServerErrorType.eItemError_CardSlot_NoExist), 0);
                return;
            }
            if (card.level >= m_Player.Level && Player.Property(card, Player.ATTR_EXP) >= m_Player.CardNeedExp(card.level) - 1)
            {
                Client.On_LevelUpCardResult(Error(EServerErrorType.eItemError_Card_Maxlevel), 0);
                return;
            }
            int exp = 0;
            Dictionary<int, int> taken = new Dictionary<int, int>();
            foreach (SItemSlotCount material in materialList)
            {
                SItemInfo item = Player.FindItem(m_Player.BankBag, material.slot);
                int count;
                taken.TryGetValue(material.slot, out count);
                if (item == null || material.count <= 0 || m_Player.ItemType(item.ID) != Player.ITEM_EXP || item.count < count + material.count)
                {
                    Client.On_LevelUpCardResult(Error(EServerErrorType.eItemError_WrongMaterial), 0);
                    return;
                }
                taken[material.slot] = count + material.count;
                exp += Table.Int(m_Player.ItemRow(item.ID), "IntParam") * material.count;
            }
            if (exp == 0)
            {
                Client.On_LevelUpCardResult(Error(EServerErrorType.eItemError_Card_Levelup_param), 0);
                return;
            }
            if (m_Player.Coin < exp)
            {
                Client.On_LevelUpCardResult(Error(EServerErrorType.eGS_LessMoney_Coin), 0);
                return;
            }
            m_Player.Coin -= exp;
            foreach (KeyValuePair<int, int> material in taken)
            {
                m_Player.TakeFromSlot(m_Player.BankBag, material.Key, material.Value);
            }
            int gained = m_Player.AddCardExp(card, exp);
            SendChanges();
            SendMoney();
            Client.On_LevelUpCardResult(Error(EServerErrorType.eSuccess), gained);
        }

        /// <summary>Turns the EXP cards in the card bag (GameEnum.CARD_EXPID01 to 03, in no team) into EXP items of the same id.</summary>
        private void ExchangeExpCardReq()
        {
            int[] expCards = { GameEnum.CARD_EXPID01, GameEnum.CARD_EXPID02, GameEnum.CARD_EXPID03 };
            List<SItemInfo> cards = m_Player.CardBag.iteminfos.Cast<SItemInfo>().Where(c => expCards.Contains(c.ID) && !m_Player.InTeam(c.slot)).ToList();
            if (cards.Count == 0)
            {
                Client.On_ExchangeExpCardResult(Error(EServerErrorType.eItemError_NoExist));
                return;
            }
            foreach (SItemInfo card in cards)
            {
                m_Player.TakeFromSlot(m_Player.CardBag, card.slot, card.count);
                // Props.General lists these ids as EXP items: they stack in the bank bag.
                m_Player.PutItem(card.ID, card.count);
            }
            SendChanges();
            Client.On_ExchangeExpCardResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>
        /// Evolves a card by its Evolvestone.Sheet1 row into card.General's EvolveID: the player's
        /// level, the coins, the shards and the materials of the row are needed and spent. Level, EXP
        /// and gains stay; the new card's skills are added to those it has.
        /// </summary>
        private void EvolveCard(uint srcslot, uint dstslot, vectorInt slotList)
        {
            SItemInfo card = m_Player.FindCard((int)srcslot);
            if (card == null)
            {
                Client.On_EvolveCardResult(Error(EServerErrorType.eItemError_CardSlot_NoExist));
                return;
            }
            int evolveTo = Table.Int(m_Player.CardRow(card.ID), "EvolveID");
            Dictionary<string, string> stone = m_World.Tables["Evolvestone.Sheet1"].Find("CardID", card.ID);
            if (evolveTo == 0 || stone == null || Table.Int(stone, "Evolveornot") == 1 || m_Player.CardRow(evolveTo) == null)
            {
                Client.On_EvolveCardResult(Error(EServerErrorType.eItemError_EvolveCard_HighestLevel));
                return;
            }
            if (m_Player.Level < Table.Int(stone, "EvolveLevel"))
            {
                Client.On_EvolveCardResult(Error(EServerErrorType.eGS_LevelNotMatch));
                return;
            }
            if (m_Player.Coin < Table.Int(stone, "COST"))
            {
                Client.On_EvolveCardResult(Error(EServerErrorType.eGS_LessMoney_Coin));
                return;
            }
            Dictionary<int, int> needs = new Dictionary<int, int>();
            needs[Table.Int(stone, "NeedShard")] = Table.Int(stone, "NeedShardNum");
            for (int i = 1; i <= 4; i++)
            {
                int id = Table.Int(stone, "Evolvematerial" + i);
                int count;
                needs.TryGetValue(id, out count);
                needs[id] = count + Table.Int(stone, "Num" + i);
            }
            if (!TakeAll(needs))
            {
                Client.On_EvolveCardResult(Error(EServerErrorType.eItemError_LevelupEquip_LessMaterial));
                return;
            }
            m_Player.Coin -= Table.Int(stone, "COST");
            card.ID = evolveTo;
            Dictionary<string, string> row = m_Player.CardRow(evolveTo);
            for (int i = 0; i <= 6; i++)
            {
                int skill = Table.Int(row, "Skill" + i);
                if (skill != 0 && !card.skillInfoMap.Keys.Any(k => k / 1000 == skill / 1000))
                {
                    SItemSkillInfo learned = new SItemSkillInfo();
                    learned.skillID = skill;
                    card.skillInfoMap[skill] = learned;
                }
            }
            m_Player.Touch(m_Player.CardBag, card.slot);
            SendChanges();
            SendMoney();
            Client.On_EvolveCardResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>Takes every item id (0 or a count of 0: nothing) of the list, or none of them when one falls short.</summary>
        private bool TakeAll(Dictionary<int, int> needs)
        {
            foreach (KeyValuePair<int, int> need in needs)
            {
                if (need.Key != 0 && need.Value > 0 && m_Player.Held(need.Key) < need.Value)
                {
                    return false;
                }
            }
            foreach (KeyValuePair<int, int> need in needs)
            {
                if (need.Key != 0 && need.Value > 0 && !m_Player.TakeItem(need.Key, need.Value))
                {
                    return false;
                }
            }
            return true;
        }

        private void LevelUpSkill(byte srcbagID, uint srcslot, int skillID)
        {
            EServerErrorType result = RaiseSkill(srcbagID, srcslot, ref skillID);
            if (result.Get() == EServerErrorType.eSuccess)
            {
                TrackMission(GameEnum.MissionTrackType_SkillLevelUP, 1);
            }
            SendChanges();
            SendSkillPoints();
            Client.On_LevelUpSkillResult(result, srcbagID, srcslot, skillID);
        }

        /// <summary>Raises the skill level after level while it can and skill points last.</summary>
        private void AutoLevelUpSkill(byte srcbagID, uint srcslot, int skillID)
        {
            EServerErrorType result = RaiseSkill(srcbagID, srcslot, ref skillID);
            if (result.Get() == EServerErrorType.eSuccess)
            {
                int raised = 1;
                while (RaiseSkill(srcbagID, srcslot, ref skillID).Get() == EServerErrorType.eSuccess)
                {
                    raised++;
                }
                TrackMission(GameEnum.MissionTrackType_SkillLevelUP, raised);
            }
            SendChanges();
            SendSkillPoints();
            Client.On_AutoLevelUpSkillResult(result, srcbagID, srcslot, skillID);
        }

        /// <summary>
        /// One skill level for a skill point: the card's skill of skillID's slot (id / 1000) becomes
        /// the next id of skill.Basic, while its level stays below the card's. skillID becomes the
        /// skill's id after.
        /// </summary>
        private EServerErrorType RaiseSkill(byte bagID, uint slot, ref int skillID)
        {
            SItemInfo card = bagID == m_Player.CardBag.bagID ? m_Player.FindCard((int)slot) : null;
            int skillSlot = skillID / 1000;
            SItemSkillInfo skill = card == null ? null : card.skillInfoMap.Values.FirstOrDefault(s => s.skillID / 1000 == skillSlot);
            if (skill == null)
            {
                return Error(EServerErrorType.eItemError_SkillNotExist);
            }
            Table skills = m_World.Tables["skill.Basic"];
            if (skills.Find("Id", skill.skillID + 1) == null)
            {
                return Error(EServerErrorType.eItemError_SkillReachMaxLevel);
            }
            if (Table.Int(skills.Find("Id", skill.skillID), "Level") >= card.level)
            {
                return Error(EServerErrorType.eItemError_Card_Maxlevel);
            }
            m_Player.UpdateSkillPoints(m_Now);
            if (m_Player.SkillPoint <= 0)
            {
                return Error(EServerErrorType.eItemError_SkillPointInvalid);
            }
            m_Player.SkillPoint--;
            skill.skillID++;
            skillID = skill.skillID;
            m_Player.Touch(m_Player.CardBag, card.slot);
            return Error(EServerErrorType.eSuccess);
        }

        /// <summary>Skill points for SKILL_POINT_GOLD gold each, up to the maximum.</summary>
        private void BuySkillPointReq(int pointNum)
        {
            m_Player.UpdateSkillPoints(m_Now);
            if (pointNum <= 0 || m_Player.SkillPoint + pointNum > Player.SKILL_POINT_MAX)
            {
                Client.On_BuySkillPointResult(Error(EServerErrorType.eItemError_SkillPointExceed), pointNum);
                return;
            }
            if (m_Player.Gold < pointNum * SKILL_POINT_GOLD)
            {
                Client.On_BuySkillPointResult(Error(EServerErrorType.eGS_LessMoney_Gold), pointNum);
                return;
            }
            m_Player.Gold -= pointNum * SKILL_POINT_GOLD;
            m_Player.SkillPoint += pointNum;
            SendMoney();
            SendSkillPoints();
            Client.On_BuySkillPointResult(Error(EServerErrorType.eSuccess), pointNum);
        }

        #endregion

        #region Devil fruit, shards, selling

        /// <summary>
        /// Feeds devil fruits (bank slot and count) to a card: each adds the values of its
        /// DevilFruit.basic row to the card's gains (attributes 1 VIT, 2 STR, 3 INT, 4 AGI), each
        /// gain up to DevilFruit.attributevalue's value for the card (card id / 1000) times
        /// DevilFruit.ratio's rate for the card's level rounded up to a multiple of 5.
        /// </summary>
        private void UseDevilFruit(vectorSDevilFruitInfos fruitList, byte bagID, uint slot)
        {
            SItemInfo card = bagID == m_Player.CardBag.bagID ? m_Player.FindCard((int)slot) : null;
            if (card == null)
            {
                Client.On_UseDevilFruitResult(Error(EServerErrorType.eItemError_CardSlot_NoExist));
                return;
            }
            Table fruits = m_World.Tables["DevilFruit.basic"];
            int[] gains = new int[5];
            Dictionary<int, int> taken = new Dictionary<int, int>();
            foreach (SDevilFruitInfo fruit in fruitList)
            {
                SItemInfo item = fruit.srcbagID == m_Player.BankBag.bagID ? Player.FindItem(m_Player.BankBag, (int)fruit.srcslot) : null;
                Dictionary<string, string> row = item == null ? null : fruits.Find("ItemId", item.ID);
                int count;
                taken.TryGetValue((int)fruit.srcslot, out count);
                if (row == null || fruit.count == 0 || item.count < count + fruit.count)
                {
                    Client.On_UseDevilFruitResult(Error(EServerErrorType.eItemError_WrongMaterial));
                    return;
                }
                taken[(int)fruit.srcslot] = count + (int)fruit.count;
                for (int i = 1; i <= 3; i++)
                {
                    int attribute = Table.Int(row, "Attr" + i);
                    if (attribute >= 1 && attribute <= 4)
                    {
                        gains[attribute] += Table.Int(row, "Value" + i) * (int)fruit.count * 100;
                    }
                }
            }
            Dictionary<string, string> maxima = m_World.Tables["DevilFruit.attributevalue"].Find("ID", card.ID / 1000);
            double rate = 0;
            Dictionary<string, string> ratio = m_World.Tables["DevilFruit.ratio"].Find("Level", ((card.level - 1) / 5 + 1) * 5);
            if (ratio != null)
            {
                double.TryParse(ratio["Rate"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rate);
            }
            string[] columns = { null, "VIT", "STR", "INT", "AGI" };
            bool raised = false;
            for (byte attribute = 1; attribute <= 4; attribute++)
            {
                int max = (int)(Table.Int(maxima, columns[attribute]) * rate * 100);
                int now = Player.Property(card, attribute);
                int after = Math.Min(max, now + gains[attribute]);
                if (gains[attribute] > 0 && after > now)
                {
                    Player.SetProperty(card, attribute, after);
                    raised = true;
                }
            }
            if (!raised)
            {
                Client.On_UseDevilFruitResult(Error(EServerErrorType.eItemError_Card_AttributeMax));
                return;
            }
            foreach (KeyValuePair<int, int> fruit in taken)
            {
                m_Player.TakeFromSlot(m_Player.BankBag, fruit.Key, fruit.Value);
            }
            m_Player.Touch(m_Player.CardBag, card.slot);
            SendChanges();
            Client.On_UseDevilFruitResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>Merges MergeMaxNum card shards (Merge.Cardmerge) into their card.</summary>
        private void splitComposeCardReq(byte bagID, uint slot)
        {
            SItemInfo shard = bagID == m_Player.CardBag.bagID ? Player.FindItem(m_Player.CardBag, (int)slot) : null;
            if (shard == null || m_Player.ItemType(shard.ID) != Player.ITEM_CARD_SHARD)
            {
                Client.On_splitComposeCardAck(bagID, slot, 0, EServerErrorType.eCardSplit_splitNotExist);
                return;
            }
            Dictionary<string, string> merge = m_World.Tables["Merge.Cardmerge"].Find("MergeID", shard.ID);
            if (merge == null)
            {
                Client.On_splitComposeCardAck(bagID, slot, 0, EServerErrorType.eCardSplit_splitNotExist_In_Merge);
                return;
            }
            int need = Table.Int(merge, "MergeMaxNum");
            if (shard.count < need)
            {
                Client.On_splitComposeCardAck(bagID, slot, 0, EServerErrorType.eCardSplit_splitItemNotEnough);
                return;
            }
            if (shard.count > need && Player.EmptySlot(m_Player.CardBag) < 0)
            {
                Client.On_splitComposeCardAck(bagID, slot, 0, EServerErrorType.eItemError_CardBagFull);
                return;
            }
            m_Player.TakeFromSlot(m_Player.CardBag, shard.slot, need);
            int card = m_Player.PutItem(Table.Int(merge, "Target"), 1);
            SendChanges();
            CheckAchievements();
            Client.On_splitComposeCardAck(bagID, slot, (uint)card, EServerErrorType.eSuccess);
        }

        /// <summary>
        /// Sells cards (in no team) or equipment from a bag: each slot gives its item's Props.General
        /// IntParam in coins for every piece in it.
        /// </summary>
        private void SaleItem(byte bagID, vectorInt slotVec)
        {
            SBagInfo bag = bagID == m_Player.CardBag.bagID || bagID == m_Player.EquipmentBag.bagID ? m_Player.Bag(bagID) : null;
            int coins = 0;
            List<int> slots = new List<int>();
            foreach (int slot in slotVec)
            {
                SItemInfo item = bag == null ? null : Player.FindItem(bag, slot);
                EServerErrorType error = item == null || slots.Contains(slot) ? Error(EServerErrorType.eItemError_NoExist)
                    : bag == m_Player.CardBag && m_Player.InTeam(slot) ? Error(EServerErrorType.eItemError_CantSellItem) : null;
                if (error != null)
                {
                    Client.On_SaleItemFailed(error, slotVec);
                    return;
                }
                slots.Add(slot);
                coins += Table.Int(m_Player.ItemRow(item.ID), "IntParam") * item.count;
            }
            foreach (int slot in slots)
            {
                m_Player.TakeFromSlot(bag, slot, Player.FindItem(bag, slot).count);
            }
            m_Player.Coin += coins;
            SendChanges();
            SendMoney();
            Client.On_SaleItemSucceed();
        }

        /// <summary>
        /// Offers the soul of a level just reached for sale (On_NotifySellSoul): call it when the
        /// player levels up, before the level-up is sent.
        /// </summary>
        private void OfferSoul(int level)
        {
            int gold = level * SOUL_GOLD_PER_LEVEL;
            m_Player.SoulOffers[level] = gold;
            Client.On_NotifySellSoul(gold, level);
        }

        private void SellSoulRequest(int level)
        {
            int gold;
            if (!m_Player.SoulOffers.TryGetValue(level, out gold))
            {
                Client.On_SellSoulResult(Error(level > m_Player.Level ? EServerErrorType.eSellSoul_NotEnoughLevel
                    : m_Player.SoulsSold.Contains(level) ? EServerErrorType.eSellSoul_HaveSoldSoul : EServerErrorType.eSellSoul_LevelError));
                return;
            }
            m_Player.SoulOffers.Remove(level);
            m_Player.SoulsSold.Add(level);
            m_Player.Gold += gold;
            SendMoney();
            Client.On_SellSoulResult(Error(EServerErrorType.eSuccess));
        }

        #endregion
    }
}
