/*
 * Stores SCardEquipInfo values by int key and copies them through a Packet. The stream holds an
 * int count and then key and value pairs, which Read takes back in the order Write puts them.
 */
using System.Collections.Generic;

public class CardEquipMap : Dictionary<int, SCardEquipInfo>
{
    public CardEquipMap()
    {
    }

    public static void Write(Packet os, CardEquipMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardEquipInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SCardEquipInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out CardEquipMap v)
    {
        v = new CardEquipMap();
        // A zero or negative count yields an empty map; a duplicate key makes Add throw.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SCardEquipInfo value;
            SCardEquipInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
