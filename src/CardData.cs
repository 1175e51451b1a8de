/// <summary>
/// One row of card.General. Columns: 0 Id, 1 Name, 2 BundleName, 3 ModelID, 4 Rarity, 5 Type,
/// 6 Element, 7 evolve, 8 EvolveID, 9 EvolveNum, 10 AttackRange, 11 AttackInterval, 12 Fury,
/// 13-20 VIT, VITdelta, STR, STRdelta, AGI, AGIdelta, INT, INTdelta, 21 LeaderSkill and
/// 22-28 the seven skill slots (0 for an empty slot).
/// </summary>
public class CardData
{
    const int SkillSlotCount = 7;

    public CardData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        BundleName = itemInfoList[2];
        ModelID = int.Parse(itemInfoList[3]);
        Rarity = int.Parse(itemInfoList[4]);
        Type = int.Parse(itemInfoList[5]);
        Element = int.Parse(itemInfoList[6]);
        evolve = int.Parse(itemInfoList[7]);
        // 0 means the card does not evolve; otherwise the ID of the card it becomes.
        EvolveID = int.Parse(itemInfoList[8]);
        EvolveNum = int.Parse(itemInfoList[9]);
        AttackRange = int.Parse(itemInfoList[10]);
        AttackInterval = int.Parse(itemInfoList[11]);
        Fury = int.Parse(itemInfoList[12]);
        VIT = float.Parse(itemInfoList[13], System.Globalization.CultureInfo.InvariantCulture);
        VITdelta = float.Parse(itemInfoList[14], System.Globalization.CultureInfo.InvariantCulture);
        STR = float.Parse(itemInfoList[15], System.Globalization.CultureInfo.InvariantCulture);
        STRdelta = float.Parse(itemInfoList[16], System.Globalization.CultureInfo.InvariantCulture);
        AGI = float.Parse(itemInfoList[17], System.Globalization.CultureInfo.InvariantCulture);
        AGIdelta = float.Parse(itemInfoList[18], System.Globalization.CultureInfo.InvariantCulture);
        INT = float.Parse(itemInfoList[19], System.Globalization.CultureInfo.InvariantCulture);
        INTdelta = float.Parse(itemInfoList[20], System.Globalization.CultureInfo.InvariantCulture);
        LeaderSkill = int.Parse(itemInfoList[21]);
        Skill = new int[SkillSlotCount];
        for (int i = 0; i < SkillSlotCount; ++i)
        {
            Skill[i] = int.Parse(itemInfoList[22 + i]);
        }
    }

    public int Id { get; private set; }

    public string Name { get; private set; }

    public string BundleName { get; private set; }

    public int ModelID { get; private set; }

    public int Rarity { get; private set; }

    public int Type { get; private set; }

    public int Element { get; private set; }

    public int evolve { get; private set; }

    public int EvolveID { get; private set; }

    public int EvolveNum { get; private set; }

    /// <summary>
    /// Below 500 is melee; 501 and up hit a line, 701 and up hit everyone.
    /// </summary>
    public int AttackRange { get; private set; }

    /// <summary>
    /// In logic frames (30 per second).
    /// </summary>
    public int AttackInterval { get; private set; }

    public int Fury { get; private set; }

    public float VIT { get; private set; }

    public float VITdelta { get; private set; }

    public float STR { get; private set; }

    public float STRdelta { get; private set; }

    public float AGI { get; private set; }

    public float AGIdelta { get; private set; }

    public float INT { get; private set; }

    public float INTdelta { get; private set; }

    public int LeaderSkill { get; private set; }

    /// <summary>
    /// Slot 0 is the active skill, slots 1 to 6 the passive ones.
    /// </summary>
    public int[] Skill { get; private set; }

    /// <summary>
    /// Takes the server's battle values for this card, so a battle runs on the same numbers as the
    /// server. Name, art and evolution stay as the table has them.
    /// </summary>
    public void Set(SCardPrototype v)
    {
        Type = v.Type;
        Element = v.Element;
        AttackRange = v.AttackRange;
        AttackInterval = v.AttackInterval;
        Fury = v.Fury;
        VIT = v.VIT;
        VITdelta = v.VITdelta;
        STR = v.STR;
        STRdelta = v.STRdelta;
        AGI = v.AGI;
        AGIdelta = v.AGIdelta;
        INT = v.INT;
        INTdelta = v.INTdelta;
        LeaderSkill = v.LeaderSkill;
        for (int i = 0; i < SkillSlotCount; ++i)
        {
            Skill[i] = i < v.Skill.Count ? (int)v.Skill[i] : 0;
        }
    }
}
