/*
 * An ArrayList of SDevilFruitInfo that serializes as an int count and then each entry. Read
 * creates a new list and reads that many entries, so a count of zero or less yields an empty list.
 */
using System;
using System.Collections;

public class vectorSDevilFruitInfos : ArrayList
{
    public vectorSDevilFruitInfos()
    {
    }

    public static void Write(Packet os, vectorSDevilFruitInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SDevilFruitInfo elem in v)
        {
            SDevilFruitInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorSDevilFruitInfos v)
    {
        v = new vectorSDevilFruitInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SDevilFruitInfo elem;
            SDevilFruitInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
