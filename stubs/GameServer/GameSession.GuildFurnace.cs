using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// The guild's smelting furnace, read from the client's tables Furnace.Level, Furnace.Synthetic
    /// and Furnace.Decompose. A guild's furnace starts at level 0; an officer raises it a level once
    /// that level's needTime minutes have passed since the last one (minutes can be bought off with
    /// gold, GameEnum.SubstractOneMinCost a minute), and each level unlocks equipment to make and to
    /// break down. Making a piece takes the recipe's materials from the player's bag and the guild's
    /// stock (ore, crude oil, slag) and the player's expedition energy; the piece can be taken Time
    /// minutes later (also bought off with gold). Breaking down takes a piece (any of its family,
    /// id / 100, as the client counts them) and energy, and gives its materials.
    /// </summary>
    public partial class GameSession
    {
        private void getFurnanceRelateInfo()
        {
            Guild guild = m_Player.Guild;
            SendExpeditionEnergy();
            Client.On_getFurnanceRelateInfoResult(Error(guild == null ? EServerErrorType.eGuild_JoinGuildFirst : EServerErrorType.eSuccess),
                guild == null ? new GuildFurnaceInfo() : guild.Furnace);
        }

        private void requestMyFurnanceEquipList()
        {
            Client.On_requestMyFurnanceEquipListResult(m_Player.FurnaceEquips);
        }

        private void furnanceLevelUp()
        {
            Guild guild = m_Player.Guild;
            Dictionary<string, string> next = guild == null ? null : FurnaceTable("Furnace.Level", "Level", guild.Furnace.level + 1);
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : m_Player.GuildJob < Guild.JOB_OFFICER ? EServerErrorType.eGuild_NoAuthorization
                : next == null ? EServerErrorType.eGuildFurnance_level_full
                : FurnaceLevelLeft(guild.Furnace, next) > 0 ? EServerErrorType.eCardbag_TimeNotEnough
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                guild.Furnace.level++;
                guild.Furnace.levelupBeginTime = Clock.Unix(m_Now);
                guild.Furnace.subMinuteByGold = 0;
            }
            Client.On_furnanceLevelUpResult(Error(error));
            if (error == EServerErrorType.eSuccess)
            {
                int level = guild.Furnace.level;
                ToGuild(guild, c => c.On_furnanceLevelUpSuccNotify(level));
            }
        }

        /// <summary>Seconds until the furnace can reach the level of the row.</summary>
        private long FurnaceLevelLeft(GuildFurnaceInfo furnace, Dictionary<string, string> next)
        {
            return furnace.levelupBeginTime + (Table.Int(next, "needTime") - furnace.subMinuteByGold) * 60L - Clock.Unix(m_Now);
        }

        /// <summary>gold buys off minutes of the furnace's next level.</summary>
        private void subtractFurnanceLevelupTime(int gold)
        {
            Guild guild = m_Player.Guild;
            Dictionary<string, string> next = guild == null ? null : FurnaceTable("Furnace.Level", "Level", guild.Furnace.level + 1);
            int minutes = next == null ? 0 : BuyOffMinutes(gold, FurnaceLevelLeft(guild.Furnace, next));
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : next == null ? EServerErrorType.eGuildFurnance_level_full
                : SpendForMinutes(minutes);
            if (error == EServerErrorType.eSuccess)
            {
                guild.Furnace.subMinuteByGold += minutes;
            }
            Client.On_subtractFurnanceLevelupTimeResult(minutes, Error(error));
        }

        /// <summary>gold buys off minutes of a piece the player is making.</summary>
        private void subtractEquipComposeTime(long UUID, int gold)
        {
            SFurnanceEquipInfo making;
            m_Player.FurnaceEquips.TryGetValue(UUID, out making);
            int minutes = making == null ? 0 : BuyOffMinutes(gold, FurnaceEquipLeft(making));
            int error = making == null ? EServerErrorType.eGuildFurnance_equip_not_exist : SpendForMinutes(minutes);
            if (error == EServerErrorType.eSuccess)
            {
                making.subMinute += minutes;
            }
            Client.On_subtractEquipComposeTimeResult(UUID, minutes, Error(error));
        }

        /// <summary>The minutes gold buys, no more than the whole minutes (rounded up) of the seconds left.</summary>
        private static int BuyOffMinutes(int gold, long secondsLeft)
        {
            return (int)Math.Max(0, Math.Min(gold / GameEnum.SubstractOneMinCost, (secondsLeft + 59) / 60));
        }

        /// <summary>Takes the gold for the minutes; the error if there are none to buy or too little gold.</summary>
        private int SpendForMinutes(int minutes)
        {
            int cost = minutes * GameEnum.SubstractOneMinCost;
            if (minutes == 0)
            {
                return EServerErrorType.eGuildFurnance_time_not_sub_again;
            }
            if (m_Player.Gold < cost)
            {
                return EServerErrorType.GoldNotEnough;
            }
            m_Player.Gold -= cost;
            SendMoney();
            return EServerErrorType.eSuccess;
        }

        private long FurnaceEquipLeft(SFurnanceEquipInfo making)
        {
            int minutes = Table.Int(FurnaceTable("Furnace.Synthetic", "Id", making.equipID), "Time") - making.subMinute;
            return making.beginFuranceTime + minutes * 60L - Clock.Unix(m_Now);
        }

        /// <summary>Starts making a piece (the client's slot list only points at the materials the recipe names).</summary>
        private void EquipCompose(int desEquipID, byte bagID, vectorInt slotList)
        {
            Guild guild = m_Player.Guild;
            Dictionary<string, string> recipe = FurnaceTable("Furnace.Synthetic", "Id", desEquipID);
            Dictionary<int, int> materials = ItemCounts(Cell(recipe, "MaterialMap"));
            Dictionary<int, int> guildMaterials = ItemCounts(Cell(recipe, "GuildMaterialMap"));
            int energy = Table.Int(recipe, "needEnergy");
            m_Player.UpdateExpeditionEnergy(m_Now);
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : recipe == null ? EServerErrorType.eGuildFurnance_equipID_not_exist
                : !FurnaceUnlocks(guild, "UnlockComposeEquip", desEquipID) ? EServerErrorType.eGuildFurnance_equip_not_compose_level_not_enough
                : m_Player.ExpeditionEnergy < energy ? EServerErrorType.eGuildFurnance_expedtion_energy_not_full
                : !materials.All(m => m_Player.Held(m.Key) >= m.Value) || !guildMaterials.All(m => GuildStock(guild, m.Key, 0) >= m.Value) ? EServerErrorType.eGuildFurnance_compose_material_not_exist_or_not_enough
                : EServerErrorType.eSuccess;
            SFurnanceEquipInfo making = new SFurnanceEquipInfo();
            if (error == EServerErrorType.eSuccess)
            {
                foreach (KeyValuePair<int, int> material in materials)
                {
                    m_Player.TakeItem(material.Key, material.Value);
                }
                foreach (KeyValuePair<int, int> material in guildMaterials)
                {
                    GuildStock(guild, material.Key, -material.Value);
                }
                m_Player.ExpeditionEnergy -= energy;
                making.uuid = m_World.NewGuildEventId();
                making.equipID = desEquipID;
                making.beginFuranceTime = (int)Clock.Unix(m_Now);
                m_Player.FurnaceEquips[making.uuid] = making;
                SendChanges();
                SendExpeditionEnergy();
            }
            Client.On_EquipComposeResult(desEquipID, making.uuid, Error(error));
        }

        /// <summary>Takes a finished piece out of the furnace into the equipment bag.</summary>
        private void getFurnanceEquip(long uuid, int equipID)
        {
            SFurnanceEquipInfo making;
            m_Player.FurnaceEquips.TryGetValue(uuid, out making);
            int error = making == null || making.equipID != equipID ? EServerErrorType.eGuildFurnance_equip_not_exist
                : FurnaceEquipLeft(making) > 0 ? EServerErrorType.eGuildFurnance_equip_not_get_yet
                : !m_Player.HasRoom(equipID, 1) ? EServerErrorType.eItemError_EquipBagFull
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.FurnaceEquips.Remove(uuid);
                m_Player.PutItem(equipID, 1);
                SendChanges();
            }
            Client.On_getFurnanceEquipResult(uuid, equipID, Error(error));
        }

        /// <summary>Breaks down the piece in a bag slot into its family's materials.</summary>
        private void EquipSplit(int bagID, int slot)
        {
            Guild guild = m_Player.Guild;
            SBagInfo bag = m_Player.Bag(bagID);
            SItemInfo piece = bag == null ? null : Player.FindItem(bag, slot);
            int family = piece == null ? 0 : piece.ID / 100;
            Dictionary<string, string> row = m_World.Tables["Furnace.Decompose"].Rows.Find(r => Table.Int(r, "Id") / 100 == family);
            Dictionary<int, int> materials = ItemCounts(Cell(row, "MaterialMap"));
            int energy = Table.Int(row, "needEnergy");
            m_Player.UpdateExpeditionEnergy(m_Now);
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : piece == null || m_Player.ItemType(piece.ID) != Player.ITEM_EQUIPMENT ? EServerErrorType.eGuildFurnance_split_item_not_exist
                : row == null ? EServerErrorType.eGuildFurnance_splitNotExist
                : !FurnaceUnlocks(guild, "UnlockDeComposeEquip", Table.Int(row, "Id")) ? EServerErrorType.eGuildFurnance_equip_not_Decompose_level_not_enough
                : m_Player.ExpeditionEnergy < energy ? EServerErrorType.eGuildFurnance_expedtion_energy_not_full
                : !materials.All(m => m_Player.HasRoomFor(m.Key, m.Value)) ? EServerErrorType.eItemError_MaterialBagFull
                : EServerErrorType.eSuccess;
            mapIntInt given = new mapIntInt();
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.TakeFromSlot(bag, slot, 1);
                foreach (KeyValuePair<int, int> material in materials)
                {
                    m_Player.GiveItem(material.Key, material.Value);
                    given[material.Key] = material.Value;
                }
                m_Player.ExpeditionEnergy -= energy;
                SendChanges();
                SendExpeditionEnergy();
            }
            Client.On_EquipSplitResult(bagID, slot, piece == null ? 0 : piece.ID, given, Error(error));
        }

        private Dictionary<string, string> FurnaceTable(string table, string column, int value)
        {
            return m_World.Tables[table].Find(column, value);
        }

        /// <summary>Whether a level of the guild's furnace up to its own unlocks the equipment in the column.</summary>
        private bool FurnaceUnlocks(Guild guild, string column, int equipID)
        {
            for (int level = 1; level <= guild.Furnace.level; level++)
            {
                if (Array.IndexOf(Cell(FurnaceTable("Furnace.Level", "Level", level), column).Split(','), equipID.ToString()) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        private static string Cell(Dictionary<string, string> row, string column)
        {
            string text;
            return row != null && row.TryGetValue(column, out text) ? text : string.Empty;
        }

        /// <summary>A cell "itemID:count;itemID:count" as item to count.</summary>
        private static Dictionary<int, int> ItemCounts(string cell)
        {
            Dictionary<int, int> counts = new Dictionary<int, int>();
            foreach (string pair in cell.Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = pair.Split(':');
                counts[int.Parse(idCount[0])] = int.Parse(idCount[1]);
            }
            return counts;
        }

        /// <summary>Changes the guild's stock of ore, crude oil or slag by change; returns the stock (0 for any other item).</summary>
        private static int GuildStock(Guild guild, int id, int change)
        {
            GuildFurnaceInfo furnace = guild.Furnace;
            if (id == GameEnum.Ore)
            {
                return furnace.Ironore += change;
            }
            if (id == GameEnum.CrudeOil)
            {
                return furnace.crude += change;
            }
            return id == GameEnum.Slag ? furnace.devilElite += change : 0;
        }

        private void SendExpeditionEnergy()
        {
            m_Player.UpdateExpeditionEnergy(m_Now);
            Client.On_UpdateExpedtionEnergy(m_Player.ExpeditionEnergy);
        }
    }
}
