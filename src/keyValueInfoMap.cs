/*
 * Maps int keys to keyValueInfo entries and sends them as a count followed by key-value pairs.
 * Read uses Add, so a stream holding the same key twice throws ArgumentException. A count of zero
 * or less reads nothing and yields an empty map.
 */
using System.Collections.Generic;

public class keyValueInfoMap : Dictionary<int, keyValueInfo>
{
    public keyValueInfoMap()
    {
    }

    public static void Write(Packet os, keyValueInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, keyValueInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            keyValueInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out keyValueInfoMap v)
    {
        v = new keyValueInfoMap();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            keyValueInfo value;
            keyValueInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
