/*
 * An ArrayList of SBuyCoinData that serializes as an int count followed by each element. Read
 * starts a new list, so a count of zero or below gives an empty list.
 */
using System;
using System.Collections;

public class vectorBuyCoinData : ArrayList
{
    public vectorBuyCoinData()
    {
    }

    public static void Write(Packet os, vectorBuyCoinData v)
    {
        os.WriteInt(v.Count);
        // The foreach casts every element, so a non-SBuyCoinData item throws and a null one fails
        // inside SBuyCoinData.Write.
        foreach (SBuyCoinData elem in v)
        {
            SBuyCoinData.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorBuyCoinData v)
    {
        v = new vectorBuyCoinData();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SBuyCoinData elem;
            SBuyCoinData.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
