/// <summary>
/// Records one battle: the id, the isMine flag, the int flag, the fight time and the attacking and
/// defending card lists, serialized in that order.
/// </summary>
public class SBattlefieldReport
{
    public long id;

    public bool isMine;

    public int flag;

    public long fighttime;

    public vectorAgentInfos attackCards;

    public vectorAgentInfos defCards;

    public SBattlefieldReport()
    {
        attackCards = new vectorAgentInfos();
        defCards = new vectorAgentInfos();
    }

    public static void Write(Packet os, SBattlefieldReport v)
    {
        os.WriteLong(v.id);
        os.WriteBool(v.isMine);
        os.WriteInt(v.flag);
        os.WriteLong(v.fighttime);
        // Attack cards come before defence cards. Both use the same vectorAgentInfos encoding, so
        // only their position tells the two sides apart on the wire.
        vectorAgentInfos.Write(os, v.attackCards);
        vectorAgentInfos.Write(os, v.defCards);
    }

    public static void Read(Packet ins, out SBattlefieldReport v)
    {
        v = new SBattlefieldReport();
        v.id = ins.ReadLong();
        v.isMine = ins.ReadBool();
        v.flag = ins.ReadInt();
        v.fighttime = ins.ReadLong();
        vectorAgentInfos.Read(ins, out v.attackCards);
        vectorAgentInfos.Read(ins, out v.defCards);
    }
}
