/// <summary>
/// One lot of the guild auction: its auction ID (what a bid names), the item table ID of what is
/// sold, and the highest bid so far in guild contribution.
/// </summary>
public class GuildAuctionItem
{
    public long Id;
    public int ItemId;
    public int Price;

    public static void Write(Packet os, GuildAuctionItem v)
    {
        os.WriteLong(v.Id);
        os.WriteInt(v.ItemId);
        os.WriteInt(v.Price);
    }

    public static void Read(Packet ins, out GuildAuctionItem v)
    {
        v = new GuildAuctionItem();
        v.Id = ins.ReadLong();
        v.ItemId = ins.ReadInt();
        v.Price = ins.ReadInt();
    }
}
