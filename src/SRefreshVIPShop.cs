/// <summary>
/// Stores a VIP shop refresh count and gold cost as two ints, times first. Both default to 0.
/// </summary>
public class SRefreshVIPShop 
{
	public int Times;
	public int Gold;
	public SRefreshVIPShop()
	{
	}
	
	public static void Write(Packet os, SRefreshVIPShop v)
	{
		os.WriteInt( v.Times );
		os.WriteInt( v.Gold ); 
	}
	
	public static void Read(Packet ins, out SRefreshVIPShop v)
	{
		v = new SRefreshVIPShop();
		v.Times = ins.ReadInt();
		v.Gold = ins.ReadInt(); 
	}
}
