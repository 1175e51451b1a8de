/// <summary>
/// Pairs an unsigned 64-bit ID with a list of ints. Write emits the ID and then the list, and Read
/// reads them in that order.
/// </summary>
public class SLostShopForSave 
{
	public ulong ID;
	public vectorInt lostShopList;
	public SLostShopForSave()
	{
	}
	
	public static void Write(Packet os, SLostShopForSave v)
	{
		os.WriteUint64( v.ID );
		vectorInt.Write( os, v.lostShopList ); 
	}
	
	public static void Read(Packet ins, out SLostShopForSave v)
	{
		v = new SLostShopForSave();
		v.ID = ins.ReadUint64();
		vectorInt.Read( ins, out v.lostShopList ); 
	}
}
