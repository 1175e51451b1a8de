using System.Collections.Generic;

/// <summary>
/// A piece of equipment, or a stack of equipment shards, in the equipment bag or worn by a card.
/// ID is the item id as given; DataID is the equipment row it stands for (for a shard, the piece
/// it merges into). Evolving turns a piece into the one its evolve row names.
/// </summary>
public class EquipmentInfo
{
    public int ID;
    public int DataID;
    public int BagID;
    public int bagSlot;
    public int Level;
    public bool IsFragment;
    public int FragmentCount;

    /// <summary>
    /// The card wearing this piece, set by CardInfo.SetEquipment; null for a piece in the bag.
    /// </summary>
    public CardInfo OwnerCard;

    /// <summary>
    /// A level 1 piece that is in no bag, for showing what an id is.
    /// </summary>
    public EquipmentInfo(int id)
    {
        Init(id);
        Level = 1;
    }

    public EquipmentInfo(SItemInfo info, int bagID)
    {
        Init(info.ID);
        Level = info.level;
        FragmentCount = info.count;
        bagSlot = info.slot;
        BagID = bagID;
    }

    /// <summary>
    /// A piece worn by a card; CardInfo.SetEquipment then sets the owner, bag and slot.
    /// </summary>
    public EquipmentInfo(SCardEquipInfo info, int bagID)
    {
        Init(info.equipID);
        Level = info.equipLevel;
        BagID = bagID;
    }

    void Init(int id)
    {
        ID = id;
        DataID = id;
        FragmentCount = 1;
        Dictionary<int, UseItemData> items = DataManager.Instance.ItemData;
        if (!DataManager.Instance.EquipmentData.ContainsKey(id) && items.ContainsKey(id)
            && DataManager.Instance.EquipmentData.ContainsKey(items[id].MergeId))
        {
            DataID = items[id].MergeId;
            IsFragment = true;
        }
    }

    public EquipmentData Data
    {
        get { return DataManager.Instance.EquipmentData[DataID]; }
    }

    // Each stat is the row's per-level value times the level, plus the row's base value; dodge
    // and crit are fractions that do not grow with the level (the same sums the battle uses).
    public float VIT_Self { get { return Data.VIT * Level + Data.VITBase; } }
    public float STR_Self { get { return Data.STR * Level + Data.STRBase; } }
    public float AGI_Self { get { return Data.AGI * Level + Data.AGIBase; } }
    public float INT_Self { get { return Data.INT * Level + Data.INTBase; } }
    public float HP_Sub { get { return Data.HP * Level + Data.HPBase; } }
    public float AtkPhysics_Sub { get { return Data.ATK * Level + Data.ATKBase; } }
    public float DefPhysics_Sub { get { return Data.DEF * Level + Data.DEFBase; } }
    public float Dodge_Sub { get { return Data.DODGE; } }
    public float AtkMagic_Sub { get { return Data.MATK * Level + Data.MATKBase; } }
    public float DefMagic_Sub { get { return Data.MDEF * Level + Data.MDEFBase; } }
    public float Cri_Sub { get { return Data.CRT; } }

    /// <summary>
    /// The value of an attribute type as EquipmentTool numbers them: 1 to 11 the stats above, 12
    /// to 20 the row's Attribute entries 0 to 8. Recovery (12) and the two pierces (14, 15) grow
    /// with the level and have a base; the others are flat. Unknown types give 0.
    /// </summary>
    public float GetEquipmentAtturibe(int type)
    {
        switch (type)
        {
            case 1: return VIT_Self;
            case 2: return STR_Self;
            case 3: return AGI_Self;
            case 4: return INT_Self;
            case 5: return HP_Sub;
            case 6: return AtkPhysics_Sub;
            case 7: return DefPhysics_Sub;
            case 8: return Dodge_Sub;
            case 9: return AtkMagic_Sub;
            case 10: return DefMagic_Sub;
            case 11: return Cri_Sub;
        }
        float value;
        if (type < EquipmentTool.ThreeBaseAttributeIndex || !Data.Attribute.TryGetValue(type - EquipmentTool.ThreeBaseAttributeIndex, out value))
        {
            return 0;
        }
        switch (type)
        {
            case 12: return value * Level + Data.HPRecoverBase;
            case 14: return value * Level + Data.ArmorThroughBase;
            case 15: return value * Level + Data.MagicThroughBase;
        }
        return value;
    }

    /// <summary>
    /// Coins for one shard or piece, its item's number; a stack sells for each shard in it.
    /// </summary>
    public int SellPrice
    {
        get
        {
            if (!DataManager.Instance.ItemData.ContainsKey(ID))
            {
                return 0;
            }
            return DataManager.Instance.ItemData[ID].IntParam * (IsFragment ? FragmentCount : 1);
        }
    }

    /// <summary>
    /// True for shards when the player holds enough of them to merge into the piece.
    /// </summary>
    public bool CanCompound
    {
        get
        {
            if (!IsFragment || !DataManager.Instance.EquipmentMergeData.ContainsKey(ID))
            {
                return false;
            }
            return PlayerInfoDataTool.EquipmentShardNumInBag(ID) >= DataManager.Instance.EquipmentMergeData[ID].MergeMaxNum;
        }
    }

    /// <summary>
    /// Coins to raise the piece by one level, from the level-up cost table keyed by level; 0 when
    /// the table has no row for the level.
    /// </summary>
    public int NeedMoneyUpgrade
    {
        get
        {
            EquipmentLevelupCostData cost;
            return DataManager.Instance.EquipmentLevelupCostData.TryGetValue(Level, out cost) ? cost.Coin : 0;
        }
    }

    public bool IsVaildEquipmentSudData
    {
        get { return DataManager.Instance.EquipmentSubData.ContainsKey(ID); }
    }

    /// <summary>
    /// True when the piece has no evolve row or its row evolves into nothing.
    /// </summary>
    public bool IsMaxEvolove
    {
        get { return EvolveID == 0; }
    }

    /// <summary>
    /// The equipment this piece evolves into, 0 for none.
    /// </summary>
    public int EvolveID
    {
        get { return IsVaildEquipmentSudData ? DataManager.Instance.EquipmentSubData[ID].EvolveTo : 0; }
    }

    /// <summary>
    /// Material item id to count needed to evolve; empty when the piece has no evolve row.
    /// </summary>
    public Dictionary<int, int> EvolveMaterial
    {
        get { return IsVaildEquipmentSudData ? DataManager.Instance.EquipmentSubData[ID].EvolveMaterial : new Dictionary<int, int>(); }
    }

    public int NeedMoneyEvolve
    {
        get { return IsVaildEquipmentSudData ? DataManager.Instance.EquipmentSubData[ID].Cost : 0; }
    }

    /// <summary>
    /// True when the piece can evolve now: not a shard, not at the top rank, the player's level
    /// reaches the evolve limit, and the coins and every material are held.
    /// </summary>
    public bool CanEvolve
    {
        get
        {
            if (IsFragment || IsMaxEvolove)
            {
                return false;
            }
            if (DataManager.Instance.EquipmentSubData[ID].EvolveLimitLevel > PlayerInfomation.Instance.Level
                || NeedMoneyEvolve > PlayerInfomation.Instance.Coin)
            {
                return false;
            }
            foreach (KeyValuePair<int, int> material in EvolveMaterial)
            {
                if (material.Key != 0 && HeldCount(material.Key) < material.Value)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// How many of an item the player holds: equipment items (types 12, 13) and cards (1, 16) are
    /// counted in their bags, anything else in the bank bag.
    /// </summary>
    static int HeldCount(int itemID)
    {
        if (!DataManager.Instance.ItemData.ContainsKey(itemID))
        {
            return 0;
        }
        int type = DataManager.Instance.ItemData[itemID].ItemType;
        if (type == 12 || type == 13)
        {
            return PlayerInfoDataTool.EquipmentShardNumInBag(itemID);
        }
        if (type == 1 || type == 16)
        {
            return PlayerInfoDataTool.CardNumInBag(itemID);
        }
        return PlayerInfomation.Instance.BankBagData.GetNum(itemID);
    }
}
