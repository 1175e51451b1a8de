/// <summary>
/// Holds PvP shop state as an item list, state and unlock ints, an unsigned 64-bit refresh time, a
/// refresh count and a type list. Read consumes them in Write's order.
/// </summary>
public class SPvpShopData 
{
	public vectorInt pvpShopList;
	public int pvpShopState;
	public int pvpShopUnlock;
	public ulong pvpShopRefreshTime;
	public int pvpShopRefreshNum;
	public vectorInt pvpShopType;
	public SPvpShopData()
	{
		pvpShopState = 0;
		// Unlock starts at 4, and the two lists start null, so they must be assigned before Write.
		pvpShopUnlock = 4;
		pvpShopRefreshTime = 0;
		pvpShopRefreshNum = 0;
 	}
	public static void Write(Packet os, SPvpShopData v)
	{
		vectorInt.Write( os, v.pvpShopList ); 
		os.WriteInt( v.pvpShopState ); 
		os.WriteInt( v.pvpShopUnlock ); 
		os.WriteUint64( v.pvpShopRefreshTime ); 
		os.WriteInt( v.pvpShopRefreshNum ); 
		vectorInt.Write( os, v.pvpShopType ); 
	}
	
	public static void Read(Packet ins, out SPvpShopData v)
	{
		v = new SPvpShopData();
		vectorInt.Read( ins, out v.pvpShopList ); 
		v.pvpShopState = ins.ReadInt(); 
		v.pvpShopUnlock = ins.ReadInt(); 
		v.pvpShopRefreshTime = ins.ReadUint64(); 
		v.pvpShopRefreshNum = ins.ReadInt(); 
		vectorInt.Read( ins, out v.pvpShopType ); 
	}
}
