/*
 * Maps uint keys to SCardArrayCardInfo values and copies them to and from a Packet. The format is
 * an int count followed by count pairs of a uint key and its value, and Read follows Write step
 * for step.
 */
using System.Collections.Generic;

public class CardArrayCardInfoMap : Dictionary<uint, SCardArrayCardInfo>
{
    public CardArrayCardInfoMap()
    {
    }

    public static void Write(Packet os, CardArrayCardInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<uint, SCardArrayCardInfo> pair in v)
        {
            os.WriteUint(pair.Key);
            SCardArrayCardInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out CardArrayCardInfoMap v)
    {
        v = new CardArrayCardInfoMap();
        int count = ins.ReadInt();
        // A count of 0 or below skips the loop and yields an empty map; a repeated key makes Add
        // throw.
        for (int i = 0; i < count; i++)
        {
            uint key;
            key = ins.ReadUint();
            SCardArrayCardInfo value;
            SCardArrayCardInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
