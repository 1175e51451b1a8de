/*
 * Lists SStartEndTime values in an ArrayList and sends them through a Packet as an int count plus
 * each value in SStartEndTime's encoding.
 */
using System.Collections;

public class vectorGuildMyst_ActivityTime : ArrayList
{
    public vectorGuildMyst_ActivityTime()
    {
    }

    public static void Write(Packet os, vectorGuildMyst_ActivityTime v)
    {
        os.WriteInt(v.Count);
        // An element of another type throws InvalidCastException here, after the count and the
        // earlier elements are already written.
        foreach (SStartEndTime elem in v)
        {
            SStartEndTime.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildMyst_ActivityTime v)
    {
        v = new vectorGuildMyst_ActivityTime();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SStartEndTime elem;
            SStartEndTime.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
