/*
 * Keeps ShopItem_struct entries in an ArrayList with a typed indexer and enumerator, and moves
 * them through a Packet as an int count followed by each item.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorShopItems : ArrayList
{
    public vectorShopItems()
    {
    }

    /// <summary>
    /// The getter casts the stored object back, so an index at or past Count throws
    /// ArgumentOutOfRangeException, and an element of another type throws InvalidCastException.
    /// </summary>
    public new ShopItem_struct this[int index]
    {
        get { return (ShopItem_struct)base[index]; }
        set { base[index] = value; }
    }

    public new IEnumerator<ShopItem_struct> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (ShopItem_struct)e.Current;
        }
    }

    public static void Write(Packet os, vectorShopItems v)
    {
        os.WriteInt(v.Count);
        foreach (ShopItem_struct elem in v)
        {
            ShopItem_struct.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorShopItems v)
    {
        v = new vectorShopItems();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            ShopItem_struct elem;
            ShopItem_struct.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
