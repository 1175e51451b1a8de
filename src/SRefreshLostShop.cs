/// <summary>
/// Holds a lost shop refresh's times and gold as two ints, written and read in that order. Both
/// default to 0.
/// </summary>
public class SRefreshLostShop 
{
	public int Times;
	public int Gold;
	public SRefreshLostShop()
	{
	}
	
	public static void Write(Packet os, SRefreshLostShop v)
	{
		os.WriteInt( v.Times );
		os.WriteInt( v.Gold ); 
	}
	
	public static void Read(Packet ins, out SRefreshLostShop v)
	{
		v = new SRefreshLostShop();
		v.Times = ins.ReadInt();
		v.Gold = ins.ReadInt(); 
	}
}
