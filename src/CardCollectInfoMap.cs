/*
 * Holds SCardCollectInfo values by int key and sends them through a Packet as an int count
 * followed by key and value pairs. Read rebuilds the map by consuming the same sequence that Write
 * emits.
 */
using System.Collections.Generic;

public class CardCollectInfoMap : Dictionary<int, SCardCollectInfo>
{
    public CardCollectInfoMap()
    {
    }

    public static void Write(Packet os, CardCollectInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardCollectInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SCardCollectInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out CardCollectInfoMap v)
    {
        v = new CardCollectInfoMap();
        // With a non-positive count the result is empty; a key seen twice makes Add throw.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SCardCollectInfo value;
            SCardCollectInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
