/*
 * Holds a count-prefixed list of Fight5_StartAttackCardInfo. Read calls
 * Fight5_StartAttackCardInfo.Read exactly as many times as the count says, so the count must equal
 * the number of entries that follow; nothing else marks where the list ends.
 */
using System.Collections;

public class vectorFight5_StartAttackCardInfo : ArrayList
{
    public vectorFight5_StartAttackCardInfo()
    {
    }

    public static void Write(Packet os, vectorFight5_StartAttackCardInfo v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_StartAttackCardInfo elem in v)
        {
            Fight5_StartAttackCardInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorFight5_StartAttackCardInfo v)
    {
        v = new vectorFight5_StartAttackCardInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            Fight5_StartAttackCardInfo elem;
            Fight5_StartAttackCardInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
