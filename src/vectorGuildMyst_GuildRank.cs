/*
 * Keeps GuildMyst_GuildRank entries in an ArrayList and writes or reads them as an int count
 * followed by each entry's GuildMyst_GuildRank encoding.
 */
using System.Collections;

public class vectorGuildMyst_GuildRank : ArrayList
{
    public vectorGuildMyst_GuildRank()
    {
    }

    public static void Write(Packet os, vectorGuildMyst_GuildRank v)
    {
        os.WriteInt(v.Count);
        foreach (GuildMyst_GuildRank elem in v)
        {
            GuildMyst_GuildRank.Write(os, elem);
        }
    }

    /// <summary>
    /// Must read in the order Write emits: the count first, then the entries in list order.
    /// </summary>
    public static void Read(Packet ins, out vectorGuildMyst_GuildRank v)
    {
        v = new vectorGuildMyst_GuildRank();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildMyst_GuildRank elem;
            GuildMyst_GuildRank.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
