/*
 * Carries GuildPveRankings entries in an ArrayList through a Packet as an int count, then each
 * entry.
 */
using System.Collections;

public class vectorGuildPveRankings : ArrayList
{
    public vectorGuildPveRankings()
    {
    }

    public static void Write(Packet os, vectorGuildPveRankings v)
    {
        os.WriteInt(v.Count);
        // Elements are cast as they are reached, so an object of another type throws
        // InvalidCastException after the count is already written.
        foreach (GuildPveRankings elem in v)
        {
            GuildPveRankings.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildPveRankings v)
    {
        v = new vectorGuildPveRankings();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildPveRankings elem;
            GuildPveRankings.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
