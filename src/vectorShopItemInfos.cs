/*
 * Lists SShopItemInfo entries in an ArrayList with typed access and carries them through a Packet
 * as an int count, then each entry in SShopItemInfo's encoding.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorShopItemInfos : ArrayList
{
    public vectorShopItemInfos()
    {
    }

    public new SShopItemInfo this[int index]
    {
        get { return (SShopItemInfo)base[index]; }
        set { base[index] = value; }
    }

    public new IEnumerator<SShopItemInfo> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SShopItemInfo)e.Current;
        }
    }

    public static void Write(Packet os, vectorShopItemInfos v)
    {
        // The count is written first so Read knows how many entries follow; the two methods must
        // stay in step.
        os.WriteInt(v.Count);
        foreach (SShopItemInfo elem in v)
        {
            SShopItemInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorShopItemInfos v)
    {
        v = new vectorShopItemInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SShopItemInfo elem;
            SShopItemInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
