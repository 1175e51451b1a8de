/// <summary>
/// A skill's battle values as the server sends them in SAllBattleData. Write and Read keep the
/// same field order.
/// </summary>
public class SSkillPrototype
{
    public int ID;
    public int Level;
    public int UseType;
    public int SubType;
    public float Param1;

    public static void Write(Packet os, SSkillPrototype v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.Level);
        os.WriteInt(v.UseType);
        os.WriteInt(v.SubType);
        os.WriteFloat(v.Param1);
    }

    public static void Read(Packet ins, out SSkillPrototype v)
    {
        v = new SSkillPrototype();
        v.ID = ins.ReadInt();
        v.Level = ins.ReadInt();
        v.UseType = ins.ReadInt();
        v.SubType = ins.ReadInt();
        v.Param1 = ins.ReadFloat();
    }
}
