/*
 * Holds SMailInfo entries in an ArrayList and moves them through a Packet as an int count followed
 * by each mail.
 */
using System.Collections;

public class vectorMailInfos : ArrayList
{
    public vectorMailInfos()
    {
    }

    public static void Write(Packet os, vectorMailInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SMailInfo elem in v)
        {
            SMailInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorMailInfos v)
    {
        v = new vectorMailInfos();
        // The count read here decides how many mails are taken from ins.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SMailInfo elem;
            SMailInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
