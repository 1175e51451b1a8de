/// <summary>
/// Holds lost shop state: an item list, state and unlock ints, an unsigned 64-bit refresh time, a
/// refresh count and a type list. Read consumes them in Write's order.
/// </summary>
public class SLostShopData 
{
	public vectorInt lostShopList;
	public int lostShopState;
	public int lostShopUnlock;
	public ulong lostShopRefreshTime;
	public int lostShopRefreshNum;
	public vectorInt lostShopType;
	public SLostShopData()
	{
		lostShopState = 0;//功能是否开启
		// New data starts with an unlock value of 4, and both lists stay null until they are read
		// or assigned.
		lostShopUnlock = 4;
		lostShopRefreshTime = 0;
		lostShopRefreshNum = 0;
 	}
	public static void Write(Packet os, SLostShopData v)
	{
		vectorInt.Write( os, v.lostShopList ); 
		os.WriteInt( v.lostShopState ); 
		os.WriteInt( v.lostShopUnlock ); 
		os.WriteUint64( v.lostShopRefreshTime ); 
		os.WriteInt( v.lostShopRefreshNum ); 
		vectorInt.Write( os, v.lostShopType ); 
	}
	
	public static void Read(Packet ins, out SLostShopData v)
	{
		v = new SLostShopData();
		vectorInt.Read( ins, out v.lostShopList ); 
		v.lostShopState = ins.ReadInt(); 
		v.lostShopUnlock = ins.ReadInt(); 
		v.lostShopRefreshTime = ins.ReadUint64(); 
		v.lostShopRefreshNum = ins.ReadInt(); 
		vectorInt.Read( ins, out v.lostShopType ); 
	}
}
