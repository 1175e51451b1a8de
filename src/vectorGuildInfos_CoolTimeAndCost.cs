/*
 * Holds GuildMyst_CoolTimeAndCost values in an ArrayList and moves them through a Packet as an int
 * count followed by each element in GuildMyst_CoolTimeAndCost's own encoding.
 */
using System.Collections;

public class vectorGuildInfos_CoolTimeAndCost : ArrayList
{
    public vectorGuildInfos_CoolTimeAndCost()
    {
    }

    public static void Write(Packet os, vectorGuildInfos_CoolTimeAndCost v)
    {
        os.WriteInt(v.Count);
        foreach (GuildMyst_CoolTimeAndCost elem in v)
        {
            GuildMyst_CoolTimeAndCost.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildInfos_CoolTimeAndCost v)
    {
        v = new vectorGuildInfos_CoolTimeAndCost();
        // A count of zero or less runs no loop and gives an empty list.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildMyst_CoolTimeAndCost elem;
            GuildMyst_CoolTimeAndCost.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
