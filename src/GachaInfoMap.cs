/*
 * Keeps SGachaInfo values by int key and copies them through a Packet. An int count comes first,
 * then each key with its value, and Read consumes them in that order.
 */
using System.Collections.Generic;

public class GachaInfoMap : Dictionary<int, SGachaInfo>
{
    public GachaInfoMap()
    {
    }

    public static void Write(Packet os, GachaInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SGachaInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SGachaInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out GachaInfoMap v)
    {
        v = new GachaInfoMap();
        // A non-positive count gives an empty map; a repeated key makes Add throw.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SGachaInfo value;
            SGachaInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
