/*
 * Uses the same wire layout for SExpeditionTask values: an int count, then key/value pairs. The
 * entry order follows dictionary enumeration, and Read throws if a key arrives twice because it
 * uses Add.
 */
using System.Collections.Generic;

public class MapExpeditionTask : Dictionary<int, SExpeditionTask>
{
    public MapExpeditionTask()
    {
    }

    public static void Write(Packet os, MapExpeditionTask v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SExpeditionTask> pair in v)
        {
            os.WriteInt(pair.Key);
            SExpeditionTask.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out MapExpeditionTask v)
    {
        v = new MapExpeditionTask();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SExpeditionTask value;
            SExpeditionTask.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
