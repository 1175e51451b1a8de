/// <summary>
/// Fight state written to a Packet as three scalars followed by a card list, a card-to-int map and
/// an opponent list. The constructor creates all three collections, and Read replaces them with
/// what it reads.
/// </summary>
public class GuildMyst_FightInfo
{
    public int FightCoolTime;

    public int GamingMultiple;

    public uint NextChangeOpponentTime;

    public vectorInt DefCardArray;

    public mapIntInt CardCoolTime;

    public vectorGuildMyst_Opponent Opponent;

    public GuildMyst_FightInfo()
    {
        // The collections start empty, never null, for a new instance.
        DefCardArray = new vectorInt();
        CardCoolTime = new mapIntInt();
        Opponent = new vectorGuildMyst_Opponent();
    }

    public static void Write(Packet os, GuildMyst_FightInfo v)
    {
        os.WriteInt(v.FightCoolTime);
        os.WriteInt(v.GamingMultiple);
        os.WriteUint(v.NextChangeOpponentTime);
        // Each collection writes its own length, so the three are read back one after another in
        // this order.
        vectorInt.Write(os, v.DefCardArray);
        mapIntInt.Write(os, v.CardCoolTime);
        vectorGuildMyst_Opponent.Write(os, v.Opponent);
    }

    public static void Read(Packet ins, out GuildMyst_FightInfo v)
    {
        v = new GuildMyst_FightInfo();
        v.FightCoolTime = ins.ReadInt();
        v.GamingMultiple = ins.ReadInt();
        v.NextChangeOpponentTime = ins.ReadUint();
        // Read must follow Write: the card list, then the map, then the opponents.
        vectorInt.Read(ins, out v.DefCardArray);
        mapIntInt.Read(ins, out v.CardCoolTime);
        vectorGuildMyst_Opponent.Read(ins, out v.Opponent);
    }
}
