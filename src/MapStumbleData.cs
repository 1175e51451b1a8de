/*
 * Round-trips an int-to-int map through a Packet as a count followed by alternating key and value
 * ints. For example, the map {3:7} becomes the ints 1, 3, 7.
 */
using System.Collections.Generic;

public class MapStumbleData : Dictionary<int, int>
{
    public MapStumbleData()
    {
    }

    public static void Write(Packet os, MapStumbleData v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, int> pair in v)
        {
            os.WriteInt(pair.Key);
            os.WriteInt(pair.Value);
        }
    }

    public static void Read(Packet ins, out MapStumbleData v)
    {
        v = new MapStumbleData();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            int value;
            value = ins.ReadInt();
            v.Add(key, value);
        }
    }
}
