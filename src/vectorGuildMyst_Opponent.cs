/*
 * Lists GuildMyst_Opponent entries in an ArrayList and moves them through a Packet as an int
 * count, then each opponent in list order.
 */
using System.Collections;

public class vectorGuildMyst_Opponent : ArrayList
{
    public vectorGuildMyst_Opponent()
    {
    }

    public static void Write(Packet os, vectorGuildMyst_Opponent v)
    {
        os.WriteInt(v.Count);
        foreach (GuildMyst_Opponent elem in v)
        {
            GuildMyst_Opponent.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildMyst_Opponent v)
    {
        // The out list is created fresh on every call, so Read never appends to an existing list.
        v = new vectorGuildMyst_Opponent();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildMyst_Opponent elem;
            GuildMyst_Opponent.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
