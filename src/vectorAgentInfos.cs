/*
 * Holds SAgentInfo records in an ArrayList with a count-prefixed encoding. There is no typed
 * indexer here, so Write's foreach casts each element to SAgentInfo and throws if anything else
 * was added.
 */
using System.Collections;

public class vectorAgentInfos : ArrayList
{
    public vectorAgentInfos()
    {
    }

    public static void Write(Packet os, vectorAgentInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SAgentInfo elem in v)
        {
            SAgentInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorAgentInfos v)
    {
        v = new vectorAgentInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SAgentInfo elem;
            SAgentInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
