/*
 * Serialises GuildApplicantInfo entries as an int count followed by each entry. The count is the
 * only boundary marker, so it must match the entries that follow for later fields to line up.
 */
using System.Collections;

public class vectorGuildApplicantInfos : ArrayList
{
    public vectorGuildApplicantInfos()
    {
    }

    public static void Write(Packet os, vectorGuildApplicantInfos v)
    {
        os.WriteInt(v.Count);
        foreach (GuildApplicantInfo elem in v)
        {
            GuildApplicantInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildApplicantInfos v)
    {
        v = new vectorGuildApplicantInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildApplicantInfo elem;
            GuildApplicantInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
