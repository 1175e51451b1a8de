/// <summary>
/// Pairs an unsigned 64-bit ID with the VIP shop's int list. Write emits the ID first, and Read
/// follows the same order.
/// </summary>
public class SVIPShopForSave 
{
	public ulong ID;
	public vectorInt VIPShopList;
	public SVIPShopForSave()
	{
	}
	
	public static void Write(Packet os, SVIPShopForSave v)
	{
		os.WriteUint64( v.ID );
		vectorInt.Write( os, v.VIPShopList ); 
	}
	
	public static void Read(Packet ins, out SVIPShopForSave v)
	{
		v = new SVIPShopForSave();
		v.ID = ins.ReadUint64();
		vectorInt.Read( ins, out v.VIPShopList ); 
	}
}
