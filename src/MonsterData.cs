using System.Collections.Generic;

/// <summary>
/// One row of monster.Basic. Columns: 0 Id, 1 CardID (the card it looks and acts like), 2 Level,
/// 3 HP, 4 ATK, 5 DEF, 6 MATK, 7 MDEF, 8 StartTurn, 9 MaxTurn, 10 Size (scale on the card's
/// model), 11 Skill (comma-separated skill IDs by slot, 0 for an empty slot), 12 SubParam and the
/// optional 13 Param (comma-separated elements a raid boss is weak to; SubParam is how many weak
/// points it shows).
/// </summary>
public class MonsterData
{
    public MonsterData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        CardID = int.Parse(itemInfoList[1]);
        Level = int.Parse(itemInfoList[2]);
        HP = int.Parse(itemInfoList[3]);
        ATK = int.Parse(itemInfoList[4]);
        DEF = int.Parse(itemInfoList[5]);
        MATK = int.Parse(itemInfoList[6]);
        MDEF = int.Parse(itemInfoList[7]);
        StartTurn = float.Parse(itemInfoList[8], System.Globalization.CultureInfo.InvariantCulture);
        MaxTurn = float.Parse(itemInfoList[9], System.Globalization.CultureInfo.InvariantCulture);
        Size = float.Parse(itemInfoList[10], System.Globalization.CultureInfo.InvariantCulture);
        Skill = ParseInts(itemInfoList[11]).ToArray();
        SubParam = int.Parse(itemInfoList[12]);
        Param = itemInfoList.Length > 13 ? ParseInts(itemInfoList[13]) : new List<int>();
    }

    public MonsterData(SMonsterPrototype v)
    {
        Id = v.ID;
        CardID = v.CardID;
        Level = v.Level;
        HP = v.HP;
        ATK = v.ATK;
        DEF = v.DEF;
        MATK = v.MATK;
        MDEF = v.MDEF;
        StartTurn = v.StartTurn;
        MaxTurn = v.MaxTurn;
        Size = v.Size;
        Skill = new int[v.Skill.Count];
        for (int i = 0; i < Skill.Length; ++i)
        {
            Skill[i] = (int)v.Skill[i];
        }
        SubParam = v.SubParam;
        Param = new List<int>();
        foreach (int element in v.Param)
        {
            Param.Add(element);
        }
    }

    static List<int> ParseInts(string cell)
    {
        List<int> list = new List<int>();
        foreach (string part in cell.Split(','))
        {
            if (part.Length > 0)
            {
                list.Add(int.Parse(part));
            }
        }
        return list;
    }

    public int Id { get; private set; }

    public int CardID { get; private set; }

    public int Level { get; private set; }

    public int HP { get; private set; }

    public int ATK { get; private set; }

    public int DEF { get; private set; }

    public int MATK { get; private set; }

    public int MDEF { get; private set; }

    public float StartTurn { get; private set; }

    public float MaxTurn { get; private set; }

    public float Size { get; private set; }

    public int[] Skill { get; private set; }

    public int SubParam { get; private set; }

    public List<int> Param { get; private set; }
}
