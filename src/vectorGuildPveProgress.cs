/*
 * Holds GuildPveProgress entries in an ArrayList and converts them to and from a Packet as an int
 * count followed by each entry.
 */
using System.Collections;

public class vectorGuildPveProgress : ArrayList
{
    public vectorGuildPveProgress()
    {
    }

    public static void Write(Packet os, vectorGuildPveProgress v)
    {
        os.WriteInt(v.Count);
        foreach (GuildPveProgress elem in v)
        {
            GuildPveProgress.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildPveProgress v)
    {
        v = new vectorGuildPveProgress();
        // The rebuilt list keeps the order of the stream, which is the order Write went through
        // the list.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildPveProgress elem;
            GuildPveProgress.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
