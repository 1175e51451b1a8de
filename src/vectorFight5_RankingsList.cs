/*
 * Carries Fight5_RankingsData rows as an int count and then each row's encoding. Read allocates a
 * new list and appends the rows in the order they arrive, so the writer's order is kept.
 */
using System.Collections;

public class vectorFight5_RankingsList : ArrayList
{
    public vectorFight5_RankingsList()
    {
    }

    public static void Write(Packet os, vectorFight5_RankingsList v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_RankingsData elem in v)
        {
            Fight5_RankingsData.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorFight5_RankingsList v)
    {
        v = new vectorFight5_RankingsList();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            Fight5_RankingsData elem;
            Fight5_RankingsData.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
