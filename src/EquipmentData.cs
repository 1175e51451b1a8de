/*
 * Holds the stats of one equipment prototype, filled either from a text row already split into
 * columns or from a server SEquipmentPrototype. Both paths assign the same private setters and
 * send the nine extra attributes through SetAttribute, so Attribute always holds keys 0 to 8. Set
 * can be called after the row constructor and overwrites every value except Id.
 */
using System.Collections.Generic;

/// <summary>
/// One row of Equipment.basic, in the field order of SEquipmentPrototype. Columns: 0 Id, 1 Name,
/// 2 BundleName, 3 EquipType, 4 Rarity, 5-13 VIT, STR, AGI, INT, HP, ATK, DEF, MATK, MDEF (gained
/// per equipment level), 14 CRT, 15 DODGE (fractions), 16-24 the nine extra attributes HPHF, MPHF,
/// Through, Vampire, EnergyDown, CtrlDown, Ignoremagic, Skilllevel, Resistance (per level), and
/// 25-36 the flat base values VITBase, STRBase, AGIBase, INTBase, HPBase, ATKBase, DEFBase,
/// MATKBase, MDEFBase, HPRecoverBase, ArmorThroughBase, MagicThroughBase.
/// </summary>
public class EquipmentData
{
    /// <summary>
    /// The row needs at least 37 entries; a shorter array throws IndexOutOfRangeException, and a
    /// column that is not a number throws FormatException.
    /// </summary>
    public EquipmentData(string[] itemInfoList)
    {
        // Id, EquipType and Rarity are parsed with the current culture.
        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        BundleName = itemInfoList[2];
        EquipType = int.Parse(itemInfoList[3]);
        Rarity = int.Parse(itemInfoList[4]);
        // Parsing with the invariant culture makes "0.5" mean one half on any machine; a culture
        // that uses a decimal comma would otherwise misread it.
        VIT = float.Parse(itemInfoList[5], System.Globalization.CultureInfo.InvariantCulture);
        STR = float.Parse(itemInfoList[6], System.Globalization.CultureInfo.InvariantCulture);
        AGI = float.Parse(itemInfoList[7], System.Globalization.CultureInfo.InvariantCulture);
        INT = float.Parse(itemInfoList[8], System.Globalization.CultureInfo.InvariantCulture);
        HP = float.Parse(itemInfoList[9], System.Globalization.CultureInfo.InvariantCulture);
        ATK = float.Parse(itemInfoList[10], System.Globalization.CultureInfo.InvariantCulture);
        DEF = float.Parse(itemInfoList[11], System.Globalization.CultureInfo.InvariantCulture);
        MATK = float.Parse(itemInfoList[12], System.Globalization.CultureInfo.InvariantCulture);
        MDEF = float.Parse(itemInfoList[13], System.Globalization.CultureInfo.InvariantCulture);
        CRT = float.Parse(itemInfoList[14], System.Globalization.CultureInfo.InvariantCulture);
        DODGE = float.Parse(itemInfoList[15], System.Globalization.CultureInfo.InvariantCulture);
        // Arguments follow the column order 16 to 24, while SetAttribute stores them under other
        // keys.
        SetAttribute(float.Parse(itemInfoList[16], System.Globalization.CultureInfo.InvariantCulture), float.Parse(itemInfoList[17], System.Globalization.CultureInfo.InvariantCulture), float.Parse(itemInfoList[18], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(itemInfoList[19], System.Globalization.CultureInfo.InvariantCulture), float.Parse(itemInfoList[20], System.Globalization.CultureInfo.InvariantCulture), float.Parse(itemInfoList[21], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(itemInfoList[22], System.Globalization.CultureInfo.InvariantCulture), float.Parse(itemInfoList[23], System.Globalization.CultureInfo.InvariantCulture), float.Parse(itemInfoList[24], System.Globalization.CultureInfo.InvariantCulture));
        VITBase = float.Parse(itemInfoList[25], System.Globalization.CultureInfo.InvariantCulture);
        STRBase = float.Parse(itemInfoList[26], System.Globalization.CultureInfo.InvariantCulture);
        AGIBase = float.Parse(itemInfoList[27], System.Globalization.CultureInfo.InvariantCulture);
        INTBase = float.Parse(itemInfoList[28], System.Globalization.CultureInfo.InvariantCulture);
        HPBase = float.Parse(itemInfoList[29], System.Globalization.CultureInfo.InvariantCulture);
        ATKBase = float.Parse(itemInfoList[30], System.Globalization.CultureInfo.InvariantCulture);
        DEFBase = float.Parse(itemInfoList[31], System.Globalization.CultureInfo.InvariantCulture);
        MATKBase = float.Parse(itemInfoList[32], System.Globalization.CultureInfo.InvariantCulture);
        MDEFBase = float.Parse(itemInfoList[33], System.Globalization.CultureInfo.InvariantCulture);
        HPRecoverBase = float.Parse(itemInfoList[34], System.Globalization.CultureInfo.InvariantCulture);
        ArmorThroughBase = float.Parse(itemInfoList[35], System.Globalization.CultureInfo.InvariantCulture);
        MagicThroughBase = float.Parse(itemInfoList[36], System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Attribute is keyed the way EquipmentTool reads it (attribute type 12 + key): 0 HP recovery,
    /// 1 MP recovery, 2 armor through, 3 magic through, 4 vampire, 5 energy, 6 control reduction,
    /// 7 skill level, 8 resistance. Every key is present, zero or not.
    /// </summary>
    void SetAttribute(float hphf, float mphf, float through, float vampire, float energyDown,
        float ctrlDown, float ignoreMagic, float skillLevel, float resistance)
    {
        // Each call builds a new dictionary, so values from an earlier call never mix with the new
        // ones.
        Attribute = new Dictionary<int, float>();
        Attribute[0] = hphf;
        Attribute[1] = mphf;
        Attribute[2] = through;
        // The seventh argument goes to key 3, so vampire, energyDown and ctrlDown move down to
        // keys 4 to 6. For example, a row with Vampire 0.1 and Ignoremagic 0.3 gives Attribute[3]
        // = 0.3 and Attribute[4] = 0.1.
        Attribute[3] = ignoreMagic;
        Attribute[4] = vampire;
        Attribute[5] = energyDown;
        Attribute[6] = ctrlDown;
        Attribute[7] = skillLevel;
        Attribute[8] = resistance;
    }

    public int Id { get; private set; }

    public string Name { get; private set; }

    public string BundleName { get; private set; }

    /// <summary>
    /// The slot it goes in, as an EEquipmentPart value.
    /// </summary>
    public int EquipType { get; private set; }

    public int Rarity { get; private set; }

    public float VIT { get; private set; }

    public float STR { get; private set; }

    public float AGI { get; private set; }

    public float INT { get; private set; }

    public float HP { get; private set; }

    public float ATK { get; private set; }

    public float DEF { get; private set; }

    public float MATK { get; private set; }

    public float MDEF { get; private set; }

    public float CRT { get; private set; }

    public float DODGE { get; private set; }

    /// <summary>
    /// Null until the constructor runs SetAttribute; afterwards it is replaced as a whole on each
    /// Set.
    /// </summary>
    public Dictionary<int, float> Attribute { get; private set; }

    public float VITBase { get; private set; }

    public float STRBase { get; private set; }

    public float AGIBase { get; private set; }

    public float INTBase { get; private set; }

    public float HPBase { get; private set; }

    public float ATKBase { get; private set; }

    public float DEFBase { get; private set; }

    public float MATKBase { get; private set; }

    public float MDEFBase { get; private set; }

    public float HPRecoverBase { get; private set; }

    public float ArmorThroughBase { get; private set; }

    public float MagicThroughBase { get; private set; }

    /// <summary>
    /// Takes every value the server sends for this equipment.
    /// </summary>
    public void Set(SEquipmentPrototype v)
    {
        // Id is never assigned here, so it keeps the value parsed from the row.
        Name = v.EquipName;
        BundleName = v.Bundlename;
        // A null EquipType keeps the slot already held instead of clearing it.
        if (v.EquipType != null)
        {
            EquipType = v.EquipType.Get();
        }
        Rarity = v.Rarity;
        VIT = v.VIT;
        STR = v.STR;
        AGI = v.AGI;
        INT = v.INT;
        HP = v.HP;
        ATK = v.ATK;
        DEF = v.DEF;
        MATK = v.MATK;
        MDEF = v.MDEF;
        // CRT and DODGE take the prototype's CRI and FLEE fields.
        CRT = v.CRI;
        DODGE = v.FLEE;
        SetAttribute(v.HPHF, v.MPHF, v.Through, v.Vampire, v.EnergyDown, v.CtrlDown, v.Ignoremagic, v.Skilllevel, v.Resistance);
        // The flat base values come from the prototype fields with the 1 suffix, for example
        // VITBase from VIT1 and MagicThroughBase from Ignoremagic1.
        VITBase = v.VIT1;
        STRBase = v.STR1;
        AGIBase = v.AGI1;
        INTBase = v.INT1;
        HPBase = v.HP1;
        ATKBase = v.ATK1;
        DEFBase = v.DEF1;
        MATKBase = v.MATK1;
        MDEFBase = v.MDEF1;
        HPRecoverBase = v.HPHF1;
        ArmorThroughBase = v.Through1;
        MagicThroughBase = v.Ignoremagic1;
    }
}
