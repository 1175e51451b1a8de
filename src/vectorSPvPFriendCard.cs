/*
 * An ArrayList of SPvPFriendCard that serializes as an int count followed by each card's friend
 * ID. Read builds a fresh list, and a count of zero or less yields an empty list.
 */
using System;
using System.Collections;

public class vectorSPvPFriendCard : ArrayList
{
    public vectorSPvPFriendCard()
    {
    }

    public static void Write(Packet os, vectorSPvPFriendCard v)
    {
        os.WriteInt(v.Count);
        foreach (SPvPFriendCard elem in v)
        {
            SPvPFriendCard.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorSPvPFriendCard v)
    {
        v = new vectorSPvPFriendCard();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SPvPFriendCard elem;
            SPvPFriendCard.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
