/*
 * Holds SItemInfo values by int key and moves them through a Packet. The stream carries an int
 * count, then each key with its value, and Read takes them back in that order.
 */
using System.Collections.Generic;

public class ItemInfoMap : Dictionary<int, SItemInfo>
{
    public ItemInfoMap()
    {
    }

    public static void Write(Packet os, ItemInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SItemInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SItemInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out ItemInfoMap v)
    {
        v = new ItemInfoMap();
        // Zero or a negative count leaves the map empty; a duplicate key makes Add throw.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SItemInfo value;
            SItemInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
