/// <summary>
/// One offer of a home shop: its position in the shop, the shop table id and how many the player
/// has bought.
/// </summary>
public class ShopItem_struct
{
    public int Postion;
    public int Id;
    public int BuyCount;

    public static void Write(Packet os, ShopItem_struct v)
    {
        os.WriteInt(v.Postion);
        os.WriteInt(v.Id);
        os.WriteInt(v.BuyCount);
    }

    public static void Read(Packet ins, out ShopItem_struct v)
    {
        v = new ShopItem_struct();
        v.Postion = ins.ReadInt();
        v.Id = ins.ReadInt();
        v.BuyCount = ins.ReadInt();
    }
}
