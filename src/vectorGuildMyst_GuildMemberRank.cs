/*
 * Holds GuildMyst_SelfRank entries in an ArrayList and moves them through a Packet as an int
 * count, then each entry; the layout is the same as vectorGuildMyst_SelfRank's.
 */
using System.Collections;

public class vectorGuildMyst_GuildMemberRank : ArrayList
{
    public vectorGuildMyst_GuildMemberRank()
    {
    }

    public static void Write(Packet os, vectorGuildMyst_GuildMemberRank v)
    {
        os.WriteInt(v.Count);
        foreach (GuildMyst_SelfRank elem in v)
        {
            GuildMyst_SelfRank.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildMyst_GuildMemberRank v)
    {
        v = new vectorGuildMyst_GuildMemberRank();
        // A non-positive count leaves the list empty and reads nothing more from ins.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildMyst_SelfRank elem;
            GuildMyst_SelfRank.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
