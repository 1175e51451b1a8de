/// <summary>
/// Holds VIP shop state as an item list, state and unlock ints, an unsigned 64-bit refresh time, a
/// refresh count and a type list. Read mirrors Write's order.
/// </summary>
public class SVipShopData 
{
	public vectorInt vipShopList;
	public int vipShopState;
	public int vipShopUnlock;
	public ulong vipShopRefreshTime;
	public int vipShopRefreshNum;
	public vectorInt vipShopType;
	public SVipShopData()
	{
		vipShopState = 0;
		// Unlock starts at 4, and both lists start null, so they must be assigned before Write.
		vipShopUnlock = 4;
		vipShopRefreshTime = 0;
		vipShopRefreshNum = 0;
 	}
	public static void Write(Packet os, SVipShopData v)
	{
		vectorInt.Write( os, v.vipShopList ); 
		os.WriteInt( v.vipShopState ); 
		os.WriteInt( v.vipShopUnlock ); 
		os.WriteUint64( v.vipShopRefreshTime ); 
		os.WriteInt( v.vipShopRefreshNum ); 
		vectorInt.Write( os, v.vipShopType ); 
	}
	
	public static void Read(Packet ins, out SVipShopData v)
	{
		v = new SVipShopData();
		vectorInt.Read( ins, out v.vipShopList ); 
		v.vipShopState = ins.ReadInt(); 
		v.vipShopUnlock = ins.ReadInt(); 
		v.vipShopRefreshTime = ins.ReadUint64(); 
		v.vipShopRefreshNum = ins.ReadInt(); 
		vectorInt.Read( ins, out v.vipShopType ); 
	}
}
