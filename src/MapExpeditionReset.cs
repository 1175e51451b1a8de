/*
 * Writes and reads an int-keyed map of SExpeditionReset through a Packet: first the entry count,
 * then each int key with its value encoded by SExpeditionReset. Read rebuilds the map by consuming
 * the stream in the same order that Write produced it.
 */
using System.Collections.Generic;

public class MapExpeditionReset : Dictionary<int, SExpeditionReset>
{
    public MapExpeditionReset()
    {
    }

    public static void Write(Packet os, MapExpeditionReset v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SExpeditionReset> pair in v)
        {
            os.WriteInt(pair.Key);
            SExpeditionReset.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out MapExpeditionReset v)
    {
        v = new MapExpeditionReset();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SExpeditionReset value;
            SExpeditionReset.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
