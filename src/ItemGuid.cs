/// <summary>
/// A unique item id: world, game server and serial number.
/// </summary>
public class ItemGuid
{
    public int worldID;
    public int gameID;
    public long serialID;

    public static void Write(Packet os, ItemGuid v)
    {
        os.WriteInt(v.worldID);
        os.WriteInt(v.gameID);
        os.WriteLong(v.serialID);
    }

    public static void Read(Packet ins, out ItemGuid v)
    {
        v = new ItemGuid();
        v.worldID = ins.ReadInt();
        v.gameID = ins.ReadInt();
        v.serialID = ins.ReadLong();
    }
}
