/*
 * Keeps SItemSkillInfo values by int key and copies them to and from a Packet. Write emits an int
 * count and then key and value pairs, and Read consumes the same sequence.
 */
using System.Collections.Generic;

public class ItemSkillInfoMap : Dictionary<int, SItemSkillInfo>
{
    public ItemSkillInfoMap()
    {
    }

    public static void Write(Packet os, ItemSkillInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SItemSkillInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SItemSkillInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out ItemSkillInfoMap v)
    {
        v = new ItemSkillInfoMap();
        // If the count is 0 or below, no entries are read; a key seen twice makes Add throw.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SItemSkillInfo value;
            SItemSkillInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
