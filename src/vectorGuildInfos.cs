/*
 * Holds GuildInfo records and sends them count-first. Both loops keep the order, so index i after
 * Read is the i-th GuildInfo the writer emitted.
 */
using System.Collections;

public class vectorGuildInfos : ArrayList
{
    public vectorGuildInfos()
    {
    }

    public static void Write(Packet os, vectorGuildInfos v)
    {
        os.WriteInt(v.Count);
        foreach (GuildInfo elem in v)
        {
            GuildInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildInfos v)
    {
        v = new vectorGuildInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildInfo elem;
            GuildInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
