/*
 * An ArrayList of SPvPAttackCard that serializes as an int count and then each card. Write casts
 * every element in its foreach, so a non-card element throws. Read returns an empty list for a
 * count of zero or below.
 */
using System;
using System.Collections;

public class vectorPvPAttackCard : ArrayList
{
    public vectorPvPAttackCard()
    {
    }

    public static void Write(Packet os, vectorPvPAttackCard v)
    {
        os.WriteInt(v.Count);
        foreach (SPvPAttackCard elem in v)
        {
            SPvPAttackCard.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorPvPAttackCard v)
    {
        v = new vectorPvPAttackCard();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SPvPAttackCard elem;
            SPvPAttackCard.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
