/*
 * Describes one lost shop entry as six ints (ID, type, item, count, honor, unlock) that Write
 * emits and Read consumes in declaration order.
 */
using System;


public class SLostShopInfo 
{
	public int ID;
	public int Type;
	public int ItemID;
	public int Count;
	public int Honor;
	public int Unlock;
	public SLostShopInfo()
	{
		// Only ID is set here, and the other ints default to 0.
		ID = 0;
	}
	
	public static void Write(Packet os, SLostShopInfo v)
	{
		os.WriteInt( v.ID );
		os.WriteInt( v.Type );
		os.WriteInt( v.ItemID );
		os.WriteInt( v.Count );
		os.WriteInt( v.Honor );
		os.WriteInt( v.Unlock ); 
	}
	
	public static void Read(Packet ins, out SLostShopInfo v)
	{
		v = new SLostShopInfo();
		v.ID = ins.ReadInt();
		v.Type = ins.ReadInt();
		v.ItemID = ins.ReadInt();
		v.Count = ins.ReadInt();
		v.Honor = ins.ReadInt();
		v.Unlock = ins.ReadInt(); 
	}
}
