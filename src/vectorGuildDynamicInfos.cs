/*
 * Holds GuildDynamicInfo entries and encodes them as their int count followed by each entry's own
 * Write. Read reverses this, appending entries in stream order to a newly made list.
 */
using System.Collections;

public class vectorGuildDynamicInfos : ArrayList
{
    public vectorGuildDynamicInfos()
    {
    }

    public static void Write(Packet os, vectorGuildDynamicInfos v)
    {
        os.WriteInt(v.Count);
        foreach (GuildDynamicInfo elem in v)
        {
            GuildDynamicInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildDynamicInfos v)
    {
        v = new vectorGuildDynamicInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildDynamicInfo elem;
            GuildDynamicInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
