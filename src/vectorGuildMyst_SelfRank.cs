/*
 * Stores GuildMyst_SelfRank entries in an ArrayList and sends them through a Packet as an int
 * count, then each entry via GuildMyst_SelfRank.Write and Read.
 */
using System.Collections;

public class vectorGuildMyst_SelfRank : ArrayList
{
    public vectorGuildMyst_SelfRank()
    {
    }

    public static void Write(Packet os, vectorGuildMyst_SelfRank v)
    {
        // The count comes from the ArrayList, so an empty list writes just this int.
        os.WriteInt(v.Count);
        foreach (GuildMyst_SelfRank elem in v)
        {
            GuildMyst_SelfRank.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildMyst_SelfRank v)
    {
        v = new vectorGuildMyst_SelfRank();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildMyst_SelfRank elem;
            GuildMyst_SelfRank.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
