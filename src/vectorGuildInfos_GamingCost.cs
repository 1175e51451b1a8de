/*
 * Carries int values in an ArrayList to and from a Packet as a count followed by that many ints.
 */
using System.Collections;

public class vectorGuildInfos_GamingCost : ArrayList
{
    public vectorGuildInfos_GamingCost()
    {
    }

    public static void Write(Packet os, vectorGuildInfos_GamingCost v)
    {
        os.WriteInt(v.Count);
        // Unboxing to int throws InvalidCastException for any element not stored as an int, such
        // as a boxed long.
        foreach (int elem in v)
        {
            os.WriteInt(elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildInfos_GamingCost v)
    {
        v = new vectorGuildInfos_GamingCost();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int elem;
            elem = ins.ReadInt();
            v.Add(elem);
        }
    }
}
