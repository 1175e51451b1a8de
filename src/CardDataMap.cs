using System.Collections.Generic;

/// <summary>
/// Card battle values keyed by card ID, as sent in SAllBattleData: a count, then that many key/record pairs.
/// </summary>
public class CardDataMap : Dictionary<int, SCardPrototype>
{
    public static void Write(Packet os, CardDataMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardPrototype> pair in v)
        {
            os.WriteInt(pair.Key);
            SCardPrototype.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out CardDataMap v)
    {
        v = new CardDataMap();
        int mapCount = ins.ReadInt();
        for (int i = 0; i < mapCount; ++i)
        {
            int key = ins.ReadInt();
            SCardPrototype value;
            SCardPrototype.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
