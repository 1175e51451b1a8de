/// <summary>
/// Guild furnace state sent through a Packet as an int level, a long time, and then four ints. Read
/// assigns the fields in exactly the order Write puts them.
/// </summary>
public class GuildFurnaceInfo
{
    public int level;

    /// <summary>
    /// The only long field, so it takes a ReadLong where its neighbours take ReadInt.
    /// </summary>
    public long levelupBeginTime;

    public int subMinuteByGold;

    public int Ironore;

    public int crude;

    public int devilElite;

    public GuildFurnaceInfo()
    {
    }

    public static void Write(Packet os, GuildFurnaceInfo v)
    {
        os.WriteInt(v.level);
        // Moving a line here without the matching one in Read shifts every later field.
        os.WriteLong(v.levelupBeginTime);
        os.WriteInt(v.subMinuteByGold);
        os.WriteInt(v.Ironore);
        os.WriteInt(v.crude);
        os.WriteInt(v.devilElite);
    }

    public static void Read(Packet ins, out GuildFurnaceInfo v)
    {
        v = new GuildFurnaceInfo();
        v.level = ins.ReadInt();
        v.levelupBeginTime = ins.ReadLong();
        v.subMinuteByGold = ins.ReadInt();
        v.Ironore = ins.ReadInt();
        v.crude = ins.ReadInt();
        v.devilElite = ins.ReadInt();
    }
}
