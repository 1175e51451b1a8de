/*
 * Keeps GuildAuctionItem records in an ArrayList and writes them to a Packet with the count first,
 * then each item in list order. Read returns a new list rather than filling an existing one.
 */
using System.Collections;

public class vectorGuildAuctionItems : ArrayList
{
    public vectorGuildAuctionItems()
    {
    }

    public static void Write(Packet os, vectorGuildAuctionItems v)
    {
        os.WriteInt(v.Count);
        foreach (GuildAuctionItem elem in v)
        {
            GuildAuctionItem.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildAuctionItems v)
    {
        v = new vectorGuildAuctionItems();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            GuildAuctionItem elem;
            GuildAuctionItem.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
