/*
 * Holds Fight5_Opponent_Data in an untyped ArrayList with a count-prefixed encoding. Write casts
 * every element in its foreach, so an object of another type added through ArrayList.Add makes
 * Write throw partway, after the count is already written.
 */
using System.Collections;

public class vectorFight5_Opponent_Data : ArrayList
{
    public vectorFight5_Opponent_Data()
    {
    }

    public static void Write(Packet os, vectorFight5_Opponent_Data v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_Opponent_Data elem in v)
        {
            Fight5_Opponent_Data.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorFight5_Opponent_Data v)
    {
        v = new vectorFight5_Opponent_Data();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            Fight5_Opponent_Data elem;
            Fight5_Opponent_Data.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
