/*
 * Stores GuildMemberInfo entries in an ArrayList and writes them as an int count, then each member
 * through GuildMemberInfo.Write; Read reverses this.
 */
using System.Collections;

public class vectorGuildMemberInfos : ArrayList
{
    public vectorGuildMemberInfos()
    {
    }

    public static void Write(Packet os, vectorGuildMemberInfos v)
    {
        os.WriteInt(v.Count);
        foreach (GuildMemberInfo elem in v)
        {
            GuildMemberInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildMemberInfos v)
    {
        v = new vectorGuildMemberInfos();
        // Read relies on this count: the stream must hold exactly that many members, in the form
        // Write emitted them.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildMemberInfo elem;
            GuildMemberInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
