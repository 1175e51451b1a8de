/*
 * Two-level map: each uint key owns a whole CardArrayCardInfoMap, so on the wire every entry
 * carries its own inner count and pairs. Write and Read nest through CardArrayCardInfoMap in the
 * same order.
 */
using System.Collections.Generic;

public class CardArrayMap : Dictionary<uint, CardArrayCardInfoMap>
{
    public CardArrayMap()
    {
    }

    public static void Write(Packet os, CardArrayMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<uint, CardArrayCardInfoMap> pair in v)
        {
            os.WriteUint(pair.Key);
            CardArrayCardInfoMap.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out CardArrayMap v)
    {
        v = new CardArrayMap();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            uint key;
            key = ins.ReadUint();
            CardArrayCardInfoMap value;
            // The inner map is read to its end before the next outer key, so a short inner count
            // shifts every later field.
            CardArrayCardInfoMap.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
