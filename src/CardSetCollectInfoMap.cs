/*
 * Keeps SCardSetCollectInfo values by int key and moves them through a Packet. The data goes out
 * as an int count followed by each key and its value, and Read takes them back in exactly that
 * order.
 */
using System.Collections.Generic;

public class CardSetCollectInfoMap : Dictionary<int, SCardSetCollectInfo>
{
    public CardSetCollectInfoMap()
    {
    }

    public static void Write(Packet os, CardSetCollectInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardSetCollectInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SCardSetCollectInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out CardSetCollectInfoMap v)
    {
        v = new CardSetCollectInfoMap();
        // When the count is 0 or below, the map stays empty; a repeated key stops the read with an
        // exception from Add.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SCardSetCollectInfo value;
            SCardSetCollectInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
