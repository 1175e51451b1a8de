/// <summary>
/// A card's battle values as the server sends them in SAllBattleData. Write and Read keep the
/// same field order, because nothing on the wire names the fields.
/// </summary>
public class SCardPrototype
{
    public int ID;
    public int Type;
    public int Element;
    public int AttackRange;
    public int AttackInterval;
    public int Fury;
    /// <summary>
    /// Each stat is a float followed by its delta, so VIT, STR, AGI and INT take up eight
    /// consecutive floats between Fury and LeaderSkill.
    /// </summary>
    public float VIT;
    public float VITdelta;
    public float STR;
    public float STRdelta;
    public float AGI;
    public float AGIdelta;
    public float INT;
    public float INTdelta;
    public int LeaderSkill;
    /// <summary>
    /// Initialized inline, so a new prototype has a skill list to pass to vectorInt.Write. Read
    /// replaces it through vectorInt.Read's out parameter.
    /// </summary>
    public vectorInt Skill = new vectorInt();

    /// <summary>
    /// Writes six ints, eight floats and one more int, then the skill list. The list is the only
    /// part not written directly through Packet.
    /// </summary>
    public static void Write(Packet os, SCardPrototype v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.Type);
        os.WriteInt(v.Element);
        os.WriteInt(v.AttackRange);
        os.WriteInt(v.AttackInterval);
        os.WriteInt(v.Fury);
        os.WriteFloat(v.VIT);
        os.WriteFloat(v.VITdelta);
        os.WriteFloat(v.STR);
        os.WriteFloat(v.STRdelta);
        os.WriteFloat(v.AGI);
        os.WriteFloat(v.AGIdelta);
        os.WriteFloat(v.INT);
        os.WriteFloat(v.INTdelta);
        os.WriteInt(v.LeaderSkill);
        vectorInt.Write(os, v.Skill);
    }

    /// <summary>
    /// There is no explicit constructor, so numeric fields start at zero until read. A shift in any
    /// one read call misaligns every later value, so floats are read as ints and ints as floats.
    /// </summary>
    public static void Read(Packet ins, out SCardPrototype v)
    {
        v = new SCardPrototype();
        v.ID = ins.ReadInt();
        v.Type = ins.ReadInt();
        v.Element = ins.ReadInt();
        v.AttackRange = ins.ReadInt();
        v.AttackInterval = ins.ReadInt();
        v.Fury = ins.ReadInt();
        v.VIT = ins.ReadFloat();
        v.VITdelta = ins.ReadFloat();
        v.STR = ins.ReadFloat();
        v.STRdelta = ins.ReadFloat();
        v.AGI = ins.ReadFloat();
        v.AGIdelta = ins.ReadFloat();
        v.INT = ins.ReadFloat();
        v.INTdelta = ins.ReadFloat();
        v.LeaderSkill = ins.ReadInt();
        vectorInt.Read(ins, out v.Skill);
    }
}
