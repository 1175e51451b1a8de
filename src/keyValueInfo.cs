/// <summary>
/// Holds getnum, totalnum and a long lastGetTime. Write sends the two ints and then the long, and
/// Read expects exactly that layout, returning a new instance each time.
/// </summary>
public class keyValueInfo
{
    public int getnum;

    public int totalnum;

    public long lastGetTime;

    public keyValueInfo()
    {
    }

    public static void Write(Packet os, keyValueInfo v)
    {
        os.WriteInt(v.getnum);
        os.WriteInt(v.totalnum);
        os.WriteLong(v.lastGetTime);
    }

    public static void Read(Packet ins, out keyValueInfo v)
    {
        v = new keyValueInfo();
        v.getnum = ins.ReadInt();
        v.totalnum = ins.ReadInt();
        v.lastGetTime = ins.ReadLong();
    }
}
