/*
 * Handles equipment requests on a card. PutOn, shared by PutOnEquip and RequestAutoEquip, moves a
 * piece from the equipment bag into the card's equipmentMap under its EquipType and returns any
 * piece worn in that part to the freed bag slot. RaiseEquip adds one level for
 * Equipmentevolve.levelup's coins. LevelupEquip repeats it up to num times and reports the first
 * failure only when no step succeeded; AutoLevelUpEquip repeats it until it fails. Evolve works on
 * a worn piece when the bag is the card bag and on a bag piece when it is the equipment bag, reads
 * EvolveMaterial as id:count pairs split by semicolons, and spends them through TakeAll.
 * splitComposeReq turns MergeMaxNum shards into one piece. Changed slots go to Touch before
 * SendChanges.
 */
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// Equipment: wearing and taking it off, levelling (Equipmentevolve.levelup's coins for each
    /// level), evolving (Equipmentevolve.Sheet1) and merging equipment shards (Merge.Equitmentmerge).
    /// A worn piece lives in its card's equipmentMap by part (Equipment.basic's EquipType).
    /// </summary>
    public partial class GameSession
    {
        private void PutOnEquip(byte destBagID, uint destSlot, EEquipmentPart destEquipPart, int equipSlot)
        {
            EServerErrorType result = PutOn(destBagID, (int)destSlot, equipSlot);
            SendChanges();
            Client.On_PutOnEquipResult(result, destBagID, destSlot, destEquipPart, equipSlot);
        }

        /// <summary>Puts the piece of an equipment bag slot on the card in its part; a piece worn there goes back to the bag.</summary>
        private EServerErrorType PutOn(int cardBagID, int cardSlot, int equipSlot)
        {
            SItemInfo card = cardBagID == m_Player.CardBag.bagID ? m_Player.FindCard(cardSlot) : null;
            if (card == null)
            {
                return Error(EServerErrorType.eEquip_CardNotExist);
            }
            SItemInfo piece = Player.FindItem(m_Player.EquipmentBag, equipSlot);
            Dictionary<string, string> row = piece == null ? null : EquipmentRow(piece.ID);
            if (row == null)
            {
                return Error(EServerErrorType.eEquip_EquipNotExist);
            }
            if (Table.Int(m_Player.CardRow(card.ID), "Rarity") < 1)
            {
                return Error(EServerErrorType.eEquip_CardTypeNotMatch);
            }
            int part = Table.Int(row, "EquipType");
            m_Player.EquipmentBag.iteminfos.Remove(piece);
            SCardEquipInfo worn;
            if (card.equipmentMap.TryGetValue(part, out worn))
            {
                m_Player.EquipmentBag.iteminfos.Add(BagPiece(worn, equipSlot));
            }
            worn = new SCardEquipInfo();
            worn.equipID = piece.ID;
            worn.equipLevel = piece.level;
            card.equipmentMap[part] = worn;
            m_Player.Touch(m_Player.EquipmentBag, equipSlot);
            m_Player.Touch(m_Player.CardBag, card.slot);
            return Error(EServerErrorType.eSuccess);
        }

        private static SItemInfo BagPiece(SCardEquipInfo worn, int slot)
        {
            SItemInfo piece = new SItemInfo();
            piece.ID = worn.equipID;
            piece.level = worn.equipLevel;
            piece.count = 1;
            piece.slot = slot;
            return piece;
        }

        /// <summary>A whole piece's Equipment.basic row; null for a shard or an unknown id.</summary>
        private Dictionary<string, string> EquipmentRow(int id)
        {
            return m_Player.ItemType(id) == Player.ITEM_EQUIPMENT ? m_World.Tables["Equipment.basic"].Find("Id", id) : null;
        }

        /// <summary>Puts on each empty part of the card the best piece of the bag for it (rarity, then level).</summary>
        private void RequestAutoEquip(byte bagID, uint slot)
        {
            SItemInfo card = bagID == m_Player.CardBag.bagID ? m_Player.FindCard((int)slot) : null;
            if (card == null)
            {
                Client.On_RequestAutoEquipResult(Error(EServerErrorType.eEquip_CardNotExist));
                return;
            }
            bool equipped = false;
            foreach (IGrouping<int, SItemInfo> part in m_Player.EquipmentBag.iteminfos.Cast<SItemInfo>().Where(p => EquipmentRow(p.ID) != null)
                .GroupBy(p => Table.Int(EquipmentRow(p.ID), "EquipType")).ToList())
            {
                if (card.equipmentMap.ContainsKey(part.Key))
                {
                    continue;
                }
                SItemInfo best = part.OrderByDescending(p => Table.Int(EquipmentRow(p.ID), "Rarity")).ThenByDescending(p => p.level).First();
                equipped |= PutOn(bagID, (int)slot, best.slot).Get() == EServerErrorType.eSuccess;
            }
            SendChanges();
            Client.On_RequestAutoEquipResult(Error(equipped ? EServerErrorType.eSuccess : EServerErrorType.eEquip_HaveNoEquipMatch));
        }

        /// <summary>Takes every piece off the card back into the equipment bag.</summary>
        private void UninstallEquip(byte bagID, uint slot)
        {
            SItemInfo card = bagID == m_Player.CardBag.bagID ? m_Player.FindCard((int)slot) : null;
            if (card == null || card.equipmentMap.Count == 0)
            {
                Client.On_UninstallEquipResult(Error(EServerErrorType.eItemError_CantBeUnEquiped));
                return;
            }
            if (m_Player.EquipmentBag.capacity - m_Player.EquipmentBag.iteminfos.Count < card.equipmentMap.Count)
            {
                Client.On_UninstallEquipResult(Error(EServerErrorType.eItemError_EquipBagFull));
                return;
            }
            foreach (SCardEquipInfo worn in card.equipmentMap.Values)
            {
                int free = Player.EmptySlot(m_Player.EquipmentBag);
                m_Player.EquipmentBag.iteminfos.Add(BagPiece(worn, free));
                m_Player.Touch(m_Player.EquipmentBag, free);
            }
            card.equipmentMap.Clear();
            m_Player.Touch(m_Player.CardBag, card.slot);
            SendChanges();
            Client.On_UninstallEquipResult(Error(EServerErrorType.eSuccess));
        }

        private void LevelupEquip(byte srcbagID, uint srcslot, int materialSlot, int equipslot, int num)
        {
            EServerErrorType result = Error(EServerErrorType.eItemError_Card_Levelup_param);
            for (int i = 0; i < num; i++)
            {
                EServerErrorType one = RaiseEquip(srcbagID, srcslot, equipslot);
                if (one.Get() != EServerErrorType.eSuccess)
                {
                    if (i == 0)
                    {
                        result = one;
                    }
                    break;
                }
                result = one;
            }
            SendChanges();
            SendMoney();
            Client.On_LevelupEquipResult(result, srcbagID, srcslot, equipslot);
        }

        /// <summary>Levels a worn piece up while the coins last.</summary>
        private void AutoLevelUpEquip(byte srcbagID, uint srcslot, int equipslot)
        {
            EServerErrorType result = RaiseEquip(srcbagID, srcslot, equipslot);
            if (result.Get() == EServerErrorType.eSuccess)
            {
                while (RaiseEquip(srcbagID, srcslot, equipslot).Get() == EServerErrorType.eSuccess)
                {
                }
            }
            SendChanges();
            SendMoney();
            Client.On_AutoLevelUpEquipResult(result, srcbagID, srcslot, equipslot);
        }

        /// <summary>One level for a piece worn by a card, for Equipmentevolve.levelup's coins at its level (none past the table or GameEnum.EquipmentMaxLevel).</summary>
        private EServerErrorType RaiseEquip(byte bagID, uint slot, int part)
        {
            SItemInfo card = bagID == m_Player.CardBag.bagID ? m_Player.FindCard((int)slot) : null;
            SCardEquipInfo worn;
            if (card == null || !card.equipmentMap.TryGetValue(part, out worn))
            {
                return Error(EServerErrorType.eEquip_EquipNotExist);
            }
            Dictionary<string, string> cost = m_World.Tables["Equipmentevolve.levelup"].Find("ID", worn.equipLevel);
            if (cost == null || worn.equipLevel >= GameEnum.EquipmentMaxLevel)
            {
                return Error(EServerErrorType.eItemError_Equip_Maxlevel);
            }
            if (m_Player.Coin < Table.Int(cost, "Coin"))
            {
                return Error(EServerErrorType.eGS_LessMoney_Coin);
            }
            m_Player.Coin -= Table.Int(cost, "Coin");
            worn.equipLevel++;
            m_Player.Touch(m_Player.CardBag, card.slot);
            return Error(EServerErrorType.eSuccess);
        }

        /// <summary>
        /// Evolves a piece, worn (card bag, card slot, part) or in the equipment bag, into its
        /// Equipmentevolve.Sheet1 EvolveTo: the player's level, the coins and the materials of the row
        /// are needed and spent; the level stays.
        /// </summary>
        private void EvolveEquip(byte srcbagID, uint srcslot, vectorInt slotList, int equipslot)
        {
            EServerErrorType result = Evolve(srcbagID, (int)srcslot, equipslot);
            SendChanges();
            SendMoney();
            Client.On_EvolveEquipResult(result, srcbagID, srcslot, equipslot);
        }

        private EServerErrorType Evolve(byte bagID, int slot, int part)
        {
            SItemInfo card = bagID == m_Player.CardBag.bagID ? m_Player.FindCard(slot) : null;
            SItemInfo piece = bagID == m_Player.EquipmentBag.bagID ? Player.FindItem(m_Player.EquipmentBag, slot) : null;
            SCardEquipInfo worn = null;
            if (card != null)
            {
                card.equipmentMap.TryGetValue(part, out worn);
            }
            int id = worn != null ? worn.equipID : piece != null && EquipmentRow(piece.ID) != null ? piece.ID : 0;
            if (id == 0)
            {
                return Error(EServerErrorType.eEquip_EquipNotExist);
            }
            Dictionary<string, string> row = m_World.Tables["Equipmentevolve.Sheet1"].Find("ID", id);
            int evolveTo = Table.Int(row, "EvolveTo");
            if (evolveTo == 0 || EquipmentRow(evolveTo) == null)
            {
                return Error(EServerErrorType.eEviveError_Max);
            }
            if (m_Player.Level < Table.Int(row, "EvolveLimitLevel"))
            {
                return Error(EServerErrorType.eGS_LevelNotMatch);
            }
            if (m_Player.Coin < Table.Int(row, "Cost"))
            {
                return Error(EServerErrorType.eGS_LessMoney_Coin);
            }
            Dictionary<int, int> needs = new Dictionary<int, int>();
            foreach (string pair in row["EvolveMaterial"].Split(';'))
            {
                string[] idCount = pair.Split(':');
                int material, count;
                if (idCount.Length == 2 && int.TryParse(idCount[0], out material) && int.TryParse(idCount[1], out count))
                {
                    needs[material] = count;
                }
            }
            if (!TakeAll(needs))
            {
                return Error(EServerErrorType.eItemError_LevelupEquip_LessMaterial);
            }
            m_Player.Coin -= Table.Int(row, "Cost");
            if (worn != null)
            {
                worn.equipID = evolveTo;
                m_Player.Touch(m_Player.CardBag, card.slot);
            }
            else
            {
                piece.ID = evolveTo;
                m_Player.Touch(m_Player.EquipmentBag, piece.slot);
            }
            return Error(EServerErrorType.eSuccess);
        }

        /// <summary>Merges MergeMaxNum equipment shards (Merge.Equitmentmerge) into their piece.</summary>
        private void splitComposeReq(byte bagID, uint slot)
        {
            SItemInfo shard = bagID == m_Player.EquipmentBag.bagID ? Player.FindItem(m_Player.EquipmentBag, (int)slot) : null;
            Dictionary<string, string> merge = shard == null ? null : m_World.Tables["Merge.Equitmentmerge"].Find("MergeID", shard.ID);
            int code = merge == null ? EServerErrorType.eEquip_splitNotExist
                : shard.count < Table.Int(merge, "MergeMaxNum") ? EServerErrorType.eEquip_splitItemNotEnough
                : shard.count > Table.Int(merge, "MergeMaxNum") && Player.EmptySlot(m_Player.EquipmentBag) < 0 ? EServerErrorType.eItemError_EquipBagFull
                : EServerErrorType.eSuccess;
            if (code == EServerErrorType.eSuccess)
            {
                m_Player.TakeFromSlot(m_Player.EquipmentBag, shard.slot, Table.Int(merge, "MergeMaxNum"));
                m_Player.PutItem(Table.Int(merge, "Target"), 1);
                SendChanges();
            }
            Client.On_splitComposeAck(bagID, slot, code);
        }
    }
}
