/// <summary>
/// One battle wave as the server sends it in SAllBattleData; the same values as a battles.Basic
/// row. Write and Read keep the same field order.
/// </summary>
public class SBattlePrototype
{
    public int ID;
    public int CombatID;
    public int NextWave;
    public int WaveType;
    public int BossId;
    public mapIntInt Monsters = new mapIntInt();

    public static void Write(Packet os, SBattlePrototype v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.CombatID);
        os.WriteInt(v.NextWave);
        os.WriteInt(v.WaveType);
        os.WriteInt(v.BossId);
        mapIntInt.Write(os, v.Monsters);
    }

    public static void Read(Packet ins, out SBattlePrototype v)
    {
        v = new SBattlePrototype();
        v.ID = ins.ReadInt();
        v.CombatID = ins.ReadInt();
        v.NextWave = ins.ReadInt();
        v.WaveType = ins.ReadInt();
        v.BossId = ins.ReadInt();
        mapIntInt.Read(ins, out v.Monsters);
    }
}
