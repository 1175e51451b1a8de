/*
 * Lists MineHoleInviteInfo entries in an ArrayList and writes them as an int count, then each
 * invite through MineHoleInviteInfo's own Write; Read reverses this.
 */
using System.Collections;

public class vectorMineHoleInviteInfo : ArrayList
{
    public vectorMineHoleInviteInfo()
    {
    }

    public static void Write(Packet os, vectorMineHoleInviteInfo v)
    {
        // An empty list writes only this zero count, which Read turns back into an empty list.
        os.WriteInt(v.Count);
        foreach (MineHoleInviteInfo elem in v)
        {
            MineHoleInviteInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorMineHoleInviteInfo v)
    {
        v = new vectorMineHoleInviteInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            MineHoleInviteInfo elem;
            MineHoleInviteInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
