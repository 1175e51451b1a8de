/// <summary>
/// One monster as the server sends it in SAllBattleData; the same values as a monster.Basic row.
/// Write and Read keep the same field order.
/// </summary>
public class SMonsterPrototype
{
    public int ID;
    public int CardID;
    public int Level;
    public int HP;
    public int ATK;
    public int DEF;
    public int MATK;
    public int MDEF;
    /// <summary>
    /// StartTurn, MaxTurn and Size are the only float fields; they go through WriteFloat and
    /// ReadFloat between the eight leading ints and the Skill list.
    /// </summary>
    public float StartTurn;
    public float MaxTurn;
    public float Size;
    /// <summary>
    /// Skill and Param are initialised at declaration because the class has no constructor; Read
    /// replaces both with the lists it reads.
    /// </summary>
    public vectorInt Skill = new vectorInt();
    /// <summary>
    /// SubParam sits between the two lists in the encoding, so it is read only after the whole
    /// Skill list has been consumed.
    /// </summary>
    public int SubParam;
    public vectorInt Param = new vectorInt();

    /// <summary>
    /// The order is eight ints, three floats, the Skill list, SubParam, then the Param list. A
    /// reader that skips a field misaligns every field after it.
    /// </summary>
    public static void Write(Packet os, SMonsterPrototype v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.CardID);
        os.WriteInt(v.Level);
        os.WriteInt(v.HP);
        os.WriteInt(v.ATK);
        os.WriteInt(v.DEF);
        os.WriteInt(v.MATK);
        os.WriteInt(v.MDEF);
        os.WriteFloat(v.StartTurn);
        os.WriteFloat(v.MaxTurn);
        os.WriteFloat(v.Size);
        vectorInt.Write(os, v.Skill);
        os.WriteInt(v.SubParam);
        vectorInt.Write(os, v.Param);
    }

    public static void Read(Packet ins, out SMonsterPrototype v)
    {
        v = new SMonsterPrototype();
        v.ID = ins.ReadInt();
        v.CardID = ins.ReadInt();
        v.Level = ins.ReadInt();
        v.HP = ins.ReadInt();
        v.ATK = ins.ReadInt();
        v.DEF = ins.ReadInt();
        v.MATK = ins.ReadInt();
        v.MDEF = ins.ReadInt();
        v.StartTurn = ins.ReadFloat();
        v.MaxTurn = ins.ReadFloat();
        v.Size = ins.ReadFloat();
        vectorInt.Read(ins, out v.Skill);
        v.SubParam = ins.ReadInt();
        vectorInt.Read(ins, out v.Param);
    }
}
