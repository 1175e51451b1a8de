/*
 * Models one card or card fragment: it combines static config tables from DataManager.Instance
 * with per-instance data from the server, and derives the card's combat stats and action
 * permissions. A constructor calls Init to resolve the config key DataID and the fragment limits,
 * then fills level, experience, attributes, skills and equipment. Most stats are computed on each
 * read rather than stored. Each total is built in layers: Data base value plus Level times its
 * growth delta, then the sums over Equipments, then the AttributeEnhance bonuses. Power folds all
 * of these into one score.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardInfo
{
    public CardInfo()
    {
    }

    /// <summary>
    /// Level is set after Init because Init never touches Level; this constructor makes a level 1
    /// card.
    /// </summary>
    public CardInfo(int id)
    {
        Init(id);
        Level = 1;
    }

    public CardInfo(int id, int level)
    {
        Init(id);
        Level = level;
    }

    /// <summary>
    /// Builds the card from a server item record. Init runs first so that values coming from the
    /// server override the defaults Init sets.
    /// </summary>
    public CardInfo(SItemInfo info, int bagID)
    {
        Init(info.ID);
        // Init sets FragmentCount to 1 for fragments, so it must run before this line for the
        // server count to win.
        FragmentCount = info.count;
        bagSlot = info.slot;
        // BagID has to be assigned before the equipment loop below, because SetEquipment copies it
        // onto every equipment piece.
        BagID = bagID;

        Level = info.level;
        // EXP starts at 0 and changes only if the property list holds attribute id 5.
        EXP = 0;
        flag = (int)info.flag;
        //解析属性
        foreach (var item in info.property)
        {
            // Attribute id 5 is consumed here as experience and is never added to Attribute.
            if (item.attrID == 5)
            {
                EXP = (int)item.attrVal;
            }
           else if ((item.attrID == 1)||
                                  (item.attrID == 2)||
                                  (item.attrID == 4) ||
                     (item.attrID == 3))
            {
                // Ids 1 to 4 are stored as percentages in AttributeEnhance rather than as raw
                // ints. For example, an attrVal of 2500 gives 100 * 2500 / 10000 = 25. Id 1 is
                // later read as VIT, 2 as STR, 3 as INT and 4 as AGI.
                AttributeEnhance.Add((int)item.attrID, 100f * (float)item.attrVal / 10000.0f);
                continue;
            }
            // Every other id is truncated to int and stored. Dictionary.Add throws if
            // info.property repeats an id.
            Attribute.Add((int)item.attrID, (int)item.attrVal);
        }

        //技能
        foreach (var kv in info.skillInfoMap)
        {
            // The slot key is the map key divided by 1000 in integer arithmetic, so a key of
            // 101002 lands in slot 101. SetSkillCooldown uses the same scheme.
            Skill[kv.Key / 1000] = new SkillLearnInfo(kv.Value.skillID);
        }
        //装备
        foreach (var ekv in info.equipmentMap)
        {
            SetEquipment(ekv.Key, new EquipmentInfo(ekv.Value, GameEnum.BAG_CARD));
        }
    }

    /// <summary>
    /// Sets DataID, the key into CardData, from an item or card id. Item type 16 is treated as a
    /// fragment that points at the card it merges into. Item type 1 is a card whose id is its own
    /// DataID. An id that appears only in CardData is a plain card with FragmentMax 1.
    /// </summary>
    private void Init(int _id)
    {
        ID = _id;
        try
        {
            if (DataManager.Instance.ItemData.ContainsKey(_id))
            {
                // For a fragment, DataID becomes the MergeId of the item row, so every stat below
                // reads the target card's config.
                if (DataManager.Instance.ItemData[_id].ItemType == 16)//碎片
                {
                    DataID = DataManager.Instance.ItemData[_id].MergeId;
                    IsFragment = true;
                    FragmentCount = 1;
                    // When CardMergeData has no row for the id, FragmentMax keeps its default of
                    // 0.
                    if (DataManager.Instance.CardMergeData.ContainsKey(_id))
                    {
                        FragmentMax = DataManager.Instance.CardMergeData[_id].MergeMaxNum;
                    }
                }
                else if (DataManager.Instance.ItemData[_id].ItemType == 1)//卡片
                {
                    DataID = _id;
                    if (DataManager.Instance.CardMergeData.ContainsKey(_id))
                    {
                        FragmentMax = DataManager.Instance.CardMergeData[_id].MergeMaxNum;
                    }
                }
                else
                {
                    Debug.LogError("Prop Card ID Type is Error " + _id);
                }

            }
            else if (DataManager.Instance.CardData.ContainsKey(_id))//出来就是卡片
            {
                // This path is used for ids with no ItemData row. DataID is taken from the Id
                // column of the CardData row.
                DataID = DataManager.Instance.CardData[_id].Id;
                FragmentMax = 1;
            }
            else
            {
                Debug.LogError("Card ID Type is Error " + _id);
            }

        }
        catch (System.Exception)
        {

            // If any table lookup throws, the error is logged and the fields keep whatever values
            // they had reached, so construction still completes.
            Debug.LogError("Card ID is Error,ID:" + _id);
        }

    }

    /// <summary>
    /// Unlike CardName, this getter falls back to the fixed entry 1001020 when DataID is missing.
    /// The stat getters built on Data therefore return numbers for an unresolved id.
    /// </summary>
    public CardData Data
    {
        get
        {
            if (DataManager.Instance.CardData.ContainsKey(DataID))
            {
                return DataManager.Instance.CardData[DataID];
            }
            return DataManager.Instance.CardData[1001020];
        }
    }

    public int AttackRange
    {
        get
        {
            return CardTool.CheckAttackRange(Data);
        }
    }

    public int ClassState
    {
        get
        {
            return CardTool.CheckClassState(Data);
        }
    }

    public int ElementType
    {
        get
        {
            return CardTool.CheckElementType(Data.Id);
        }
    }

    /// <summary>
    /// Returns the AttackRange column unchanged, whereas AttackRange passes Data through
    /// CardTool.CheckAttackRange.
    /// </summary>
    public int AttackRangeReal
    {
        get { return Data.AttackRange; }
    }

    public string CardName
    {
        get
        {
            // Indexed by DataID, so a fragment gives the name of the card it merges into.
            return DataManager.Instance.CardData[DataID].Name;
        }
    }

    /// <summary>
    /// Stays -1 until something outside the constructors assigns it.
    /// </summary>
    public long PlayerID = -1;
    public int ID;
    public int DataID;//等于ID，或卡片碎片对应的卡ID
    /// <summary>
    /// BagID and bagSlot together identify the card instance for IsEqual. Two cards with the same
    /// ID in different slots are not equal.
    /// </summary>
    public int BagID;
    public int bagSlot;
    public int Level;
    public int NeedExp
    {
        get
        {
            return GetNeedExp(Level);
        }
    }
    public int EXP;
    public int flag;//标记 1表示正在远征 2表示正在挖矿  0表示没有
    public long expeditionUsedTime;
    /// <summary>
    /// Keyed by skill id divided by 1000, so each slot holds one skill entry.
    /// </summary>
    public Dictionary<int, SkillLearnInfo> Skill = new Dictionary<int, SkillLearnInfo>();

    /// <summary>
    /// Keyed by equipment part. SetEquipment replaces whatever already sits in that part.
    /// </summary>
    public Dictionary<int, EquipmentInfo> Equipments = new Dictionary<int, EquipmentInfo>();
    public Dictionary<int, int> Attribute = new Dictionary<int, int>();
    public Dictionary<int, float> AttributeEnhance = new Dictionary<int, float>();

    /// <summary>
    /// Recomputed on every read from the full stat chain and the skill table. Avoid calling it in
    /// tight loops.
    /// </summary>
    public int Power
    {
        get
        {
            // Skill ids missing from SkillData add nothing to skill_level.
            int skill_level = 0;
            foreach (var item in Skill)
            {
                SkillLearnInfo skilllearn = item.Value;
                if (DataManager.Instance.SkillData.ContainsKey(skilllearn.ID))
                {
                    skill_level += DataManager.Instance.SkillData[skilllearn.ID].Level;
                }
            }
            // The defence factor averages DefPhysics / (560 + 280 * Level + DefPhysics) and the
            // matching magic term, so each part stays below 1. At Level 1 with DefPhysics 840,
            // that part is 840 / 1680 = 0.5. Attack is divided by AttackSpeed, so a longer attack
            // interval lowers the score. Each skill level adds a flat 200.
            return (int)(HP_ / 10f * (1 + Dodge) * (1 + (DefPhysics / (560 + 280f * Level + DefPhysics) + DefMagic / (560f + 280f * Level + DefMagic)) / 2.0f) + (AtkPhysics + AtkMagic) * (1 + Cri) / AttackSpeed + 200f * skill_level);
        }
    }
    public bool CanEquip
    {
        get
        {
            // Only item type 1, meaning whole cards and not fragments, can equip, and only when
            // Rarity is 1 or more. ItemData is indexed directly, so ID must have a row there.
            if (DataManager.Instance.ItemData[ID].ItemType == 1)
            {
                return Data.Rarity >= 1;
            }
            return false;
        }
    }
    public bool IsFragment;
    public int FragmentCount;
    /// <summary>
    /// Set only inside Init, from CardMergeData or as 1 for cards known only in CardData.
    /// </summary>
    public int FragmentMax { get; private set; }
    /// <summary>
    /// Compares this object's FragmentCount, which the server fills in. It is always false for
    /// whole cards.
    /// </summary>
    public bool CanMerge
    {
        get
        {
            if (IsFragment)
            {
                return FragmentCount >= FragmentMax;
            }
            return false;
        }
    }
    public bool CanExpedition
    {
        get
        {
            // flag is a bit field, so these tests are independent: a card with flag 3 can neither
            // go on an expedition nor mine.
            if ((flag & 1) == 1)
            {
                return false;
            }
            return true;
        }
    }

    public bool CanMine
    {
        get
        {
            if ((flag & 2) == 2)
            {
                return false;
            }
            return true;
        }
    }

    public void SetMine()
    {
        // ORs in bit 2 and keeps the expedition bit. Nothing in this class clears it.
        flag = flag | 2;
    }

    /// <summary>
    /// Attribute 7 holds a value that SyncTime.GetLeftTime turns into a remaining duration. While
    /// that duration is positive, the card is barred. If the key is absent, the card is valid.
    /// </summary>
    public bool PVPValid
    {
        get
        {
            if (Attribute.ContainsKey(7))
            {
                if (SyncTime.GetLeftTime(Attribute[7]).TotalSeconds > 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Same rule as PVPValid, driven by attribute 14.
    /// </summary>
    public bool LostIslandValid
    {
        get
        {
            if (Attribute.ContainsKey(14))
            {
                if (SyncTime.GetLeftTime(Attribute[14]).TotalSeconds > 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Unlike CanMerge, this counts copies of ID in the bag through PlayerInfoDataTool and compares
    /// them with CardMergeData[ID] directly.
    /// </summary>
    public bool CanCompound
    {
        get
        {
            if (IsFragment)
            {
                int has = PlayerInfoDataTool.CardNumInBag(ID);
                if (has >= DataManager.Instance.CardMergeData[ID].MergeMaxNum)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// The four primary totals each add three layers: the card's own growth, the equipment sums and
    /// the enhance bonus from AttributeEnhance.
    /// </summary>
    public float VIT
    {
        get
        {
            return VIT_Self + VIT_Equipment_Self + VIT_Enhance;
        }
    }

    public float STR
    {
        get
        {
            return STR_Self + STR_Equipment_Self + STR_Enhance;
        }
    }

    public float AGI
    {
        get
        {
            return AGI_Self + AGI_Equipment_Self + AGI_Enhance;
        }
    }

    public float INT
    {
        get
        {
            return INT_Self + INT_Equipment_Self + INT_Enhance;
        }
    }

    public float VIT_Self
    {
        get
        {
            // Growth is linear in Level. With VIT 10, VITdelta 2 and Level 5, the result is 10 + 5
            // * 2 = 20.
            return Data.VIT + Level * Data.VITdelta;
        }
    }

    public float STR_Self
    {
        get
        {
            return Data.STR + Level * Data.STRdelta;
        }
    }

    public float AGI_Self
    {
        get
        {
            return Data.AGI + Level * Data.AGIdelta;
        }
    }

    public float INT_Self
    {
        get
        {
            return Data.INT + Level * Data.INTdelta;
        }
    }

    /// <summary>
    /// Enhance keys follow the mapping set in the constructor: 1 VIT, 2 STR, 4 AGI, 3 INT. A
    /// missing key contributes 0.
    /// </summary>
    public float VIT_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(1) ? AttributeEnhance[1] : 0;
        }

    }
    public float STR_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(2) ? AttributeEnhance[2] : 0;
        }
    }

    public float AGI_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(4) ? AttributeEnhance[4] : 0;
        }
    }

    public float INT_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(3) ? AttributeEnhance[3] : 0;
        }
    }

    /// <summary>
    /// The rate table is keyed by Level rounded up to a multiple of 5: Level 1 to 5 use key 5, and
    /// Level 7 gives ((7 - 1) / 5 + 1) * 5 = 10. The product is truncated to two decimals, so
    /// 12.3456 becomes 12.34. The max table is keyed by ID / 1000.
    /// </summary>
    public float VIT_EnhanceMax
    {
        get
        {
            return (int)(DataManager.Instance.DevilFruitMaxData[ID / 1000].VIT * DataManager.Instance.DevilFruitRateData[(((Level - 1) / 5 + 1) * 5)] * 100) / 100f;
        }
    }

    public float STR_EnhanceMax
    {
        get
        {
            return (int)(DataManager.Instance.DevilFruitMaxData[ID / 1000].STR * DataManager.Instance.DevilFruitRateData[(((Level - 1) / 5 + 1) * 5)] * 100) / 100f;
        }
    }

    public float AGI_EnhanceMax
    {
        get
        {
            return (int)(DataManager.Instance.DevilFruitMaxData[ID / 1000].AGI * DataManager.Instance.DevilFruitRateData[(((Level - 1) / 5 + 1) * 5)] * 100) / 100f;
        }
    }

    public float INT_EnhanceMax
    {
        get
        {
            return (int)(DataManager.Instance.DevilFruitMaxData[ID / 1000].INT * DataManager.Instance.DevilFruitRateData[(((Level - 1) / 5 + 1) * 5)] * 100) / 100f;
        }
    }

    /// <summary>
    /// HP_, AtkPhysics, DefPhysics, AtkMagic and DefMagic truncate their float sums to int. Dodge
    /// and Cri stay fractional.
    /// </summary>
    public int HP_
    {
        get
        {
            return (int)(HP_Self + Hp_AddEquipment);
        }
    }
    public int AtkPhysics
    {
        get
        {
            var ret = AtkPhysics_Self + AtkPhysics_AddEquipment;
            return (int)ret;
        }
    }
    public int DefPhysics
    {
        get
        {
            var ret = DefPhysics_Self + DefPhysics_AddEquipment;
            return (int)ret;
        }
    }
    public float Dodge
    {
        get
        {
            var ret = Dodge_Self + Dodge_AddEquipment;
            return ret;
        }
    }
    public int AtkMagic
    {
        get
        {
            var ret = AtkMagic_Self + AtkMagic_AddEquipment;
            return (int)ret;
        }
    }
    public int DefMagic
    {
        get
        {
            var ret = DefMagic_Self + DefMagic_AddEquipment;
            return (int)ret;
        }
    }
    public float Cri
    {
        get
        {
            var ret = Cri_Self + Cri_AddEquipment;
            return ret;
        }
    }
    /// <summary>
    /// Converts the attack interval by dividing it by 30, so an AttackInterval of 45 gives 1.5.
    /// </summary>
    public float AttackSpeed
    {
        get
        {
            return Data.AttackInterval / 30f;
        }
    }


    //自身属性计算公式
    public float HP_Self
    {
        get
        {
            // For example, VIT 20 and STR 10 give 20 * 50 + 10 * 25 = 1250.
            var ret = VIT * 50f + STR * 25f;
            return ret;
        }
    }
    public float AtkPhysics_Self
    {
        get
        {
            float dmg = 0;
            // Data.Type selects the main stat: 0 is STR based, 1 is INT based and 2 is AGI only.
            // Any other type gives 0 physical attack.
            if (Data.Type == 0)
            {
                dmg = STR * 6f + AGI * 4f;
            }
            else if (Data.Type == 1)
            {
                dmg = INT * 6f + AGI * 4f;
            }
            else if (Data.Type == 2)
            {
                dmg = 10f * AGI;
            }
            return dmg;
        }
    }
    public float DefPhysics_Self
    {
        get
        {
            var def = VIT * 1.5f + AGI * 1.3f;
            return def;
        }
    }
    public float Dodge_Self
    {
        get
        {
            float dodge = 0.0f;
            // The dodge rate approaches but never reaches 1, plus a 0.005 floor. For Type 0 with
            // AGI 1000 at Level 10, it is 100 / 12100 + 0.005 ≈ 0.0133. Type 2 halves the
            // constants, which gives a higher rate. Other types get 0.
            if (Data.Type == 0 || Data.Type == 1)
            {
                dodge = AGI * 0.1f / (10000f + Level * 200f + AGI * 0.1f) + 0.005f;
            }
            else if (Data.Type == 2)
            {
                dodge = AGI * 0.1f / (5000f + Level * 100f + AGI * 0.1f) + 0.005f;
            }
            return dodge;
        }
    }
    public float AtkMagic_Self
    {
        get
        {
            var atk = INT * 11f;
            return atk;
        }
    }
    public float DefMagic_Self
    {
        get
        {
            var def = INT * 2.8f;
            return def;
        }
    }
    public float Cri_Self
    {
        get
        {
            float c = 0.0f;
            // Same saturating shape as dodge, with STR, INT and AGI weighted 0.1, 0.03 and 0.2.
            // Type 2 uses the smaller 5000 + 200 * Level base, which raises crit.
            if (Data.Type == 0 || Data.Type == 1)
            {
                float t1 = STR * 0.1f + INT * 0.03f + AGI * 0.2f;
                float t2 = 10000f + Level * 300f + STR * 0.1f + INT * 0.03f + AGI * 0.2f;
                c = t1 / t2 + 0.005f;
            }
            else if (Data.Type == 2)
            {
                float t1 = STR * 0.1f + INT * 0.03f + AGI * 0.2f;
                float t2 = 5000f + Level * 200f + STR * 0.1f + INT * 0.03f + AGI * 0.2f;
                c = t1 / t2 + 0.005f;
            }
            return c;
        }
    }

    /// <summary>
    /// The equipment getters sum one stat over every entry in Equipments. With no equipment, each
    /// returns 0.
    /// </summary>
    public float VIT_Equipment_Self
    {
        get
        {
            var ret = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                ret += kvp.Value.VIT_Self;
            }
            return ret;
        }
    }
    public float STR_Equipment_Self
    {
        get
        {
            var ret = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                ret += kvp.Value.STR_Self;
            }
            return ret;
        }
    }
    public float AGI_Equipment_Self
    {
        get
        {
            var ret = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                ret += kvp.Value.AGI_Self;
            }
            return ret;
        }
    }
    public float INT_Equipment_Self
    {
        get
        {
            var ret = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                ret += kvp.Value.INT_Self;
            }
            return ret;
        }
    }
    public float Hp_AddEquipment
    {
        get
        {
            var hp = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                hp += kvp.Value.HP_Sub;
            }
            return hp;
        }
    }
    public float AtkPhysics_AddEquipment
    {
        get
        {
            var dmg = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                dmg += kvp.Value.AtkPhysics_Sub;
            }
            return dmg;
        }
    }
    public float DefPhysics_AddEquipment
    {
        get
        {
            var def = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                def += kvp.Value.DefPhysics_Sub;
            }
            return def;
        }
    }
    public float Dodge_AddEquipment
    {
        get
        {
            var dodge = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                dodge += kvp.Value.Dodge_Sub;
            }
            return dodge;
        }
    }
    public float AtkMagic_AddEquipment
    {
        get
        {
            var atk = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                atk += kvp.Value.AtkMagic_Sub;
            }
            return atk;
        }
    }
    public float DefMagic_AddEquipment
    {
        get
        {
            var def = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                def += kvp.Value.DefMagic_Sub;
            }
            return def;
        }
    }
    public float Cri_AddEquipment
    {
        get
        {
            var cri = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                cri += kvp.Value.Cri_Sub;
            }
            return cri;
        }
    }

    /// <summary>
    /// These secondary stats come only from equipment. Each one sums GetEquipmentAtturibe for a
    /// fixed attribute id from 12 to 20.
    /// </summary>
    public float MPHP
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(12);
            }
            return attr;
        }
    }

    public float HPHF
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(13);
            }
            return attr;
        }
    }

    public float Through
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(14);
            }
            return attr;
        }
    }

    public float Ignoremagic
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(15);
            }
            return attr;
        }
    }

    public float Vampire
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(16);
            }
            return attr;
        }
    }

    public float Energy
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(17);
            }
            return attr;
        }
    }

    public float CtrlDown
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(18);
            }
            return attr;
        }
    }

    public float Skilllevel
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(19);
            }
            return attr;
        }
    }

    public float Resistance
    {
        get
        {
            var attr = 0f;
            foreach (KeyValuePair<int, EquipmentInfo> kvp in Equipments)
            {
                attr += kvp.Value.GetEquipmentAtturibe(20);
            }
            return attr;
        }
    }

    /// <summary>
    /// 设置技能cd
    /// </summary>
    public void SetSkillCooldown(int skillID, long cooldown)
    {
        // The slot is skillID / 1000. Reading Skill[s] throws if that slot was never filled, so
        // only learned slots can take a cooldown.
        var s = skillID / 1000;
        this.Skill[s].ID = skillID;
        this.Skill[s].Cooldown = cooldown;
    }

    /// <summary>
    /// Links the piece back to this card and stamps it with the card's BagID, using the part as its
    /// bagSlot, so the piece's location tracks its owner.
    /// </summary>
    public void SetEquipment(int part, EquipmentInfo info)
    {
        info.OwnerCard = this;
        info.BagID = BagID;
        info.bagSlot = part;
        this.Equipments[part] = info;
    }

    /// <summary>
    /// Reads the experience table directly. A level missing from ExpData throws
    /// KeyNotFoundException.
    /// </summary>
    public static int GetNeedExp(int level)
    {
        return DataManager.Instance.ExpData[level];
    }

    /// <summary>
    /// Equality here is positional: same bag and same slot. ID, Level and stats are not compared.
    /// </summary>
    public bool IsEqual(CardInfo pCardInfo)
    {
        if(pCardInfo.bagSlot == bagSlot && pCardInfo.BagID == BagID)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
