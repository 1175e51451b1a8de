/*
 * Describes one VIP shop entry as seven ints, including a gold price and a VIP level limit,
 * written and read in declaration order.
 */
using System;


public class SVIPShopInfo 
{
	public int ID;
	public int Type;
	public int ItemID;
	public int Count;
	public int Gold;
	public int VipLevelLimit;
	public int Unlock;
	public SVIPShopInfo()
	{
		// Only ID is assigned here, and the rest keep the int default of 0.
		ID = 0;
	}
	
	public static void Write(Packet os, SVIPShopInfo v)
	{
		os.WriteInt( v.ID );
		os.WriteInt( v.Type );
		os.WriteInt( v.ItemID );
		os.WriteInt( v.Count );
		os.WriteInt( v.Gold );
		os.WriteInt( v.VipLevelLimit );
		os.WriteInt( v.Unlock ); 
	}
	
	public static void Read(Packet ins, out SVIPShopInfo v)
	{
		v = new SVIPShopInfo();
		v.ID = ins.ReadInt();
		v.Type = ins.ReadInt();
		v.ItemID = ins.ReadInt();
		v.Count = ins.ReadInt();
		v.Gold = ins.ReadInt();
		v.VipLevelLimit = ins.ReadInt();
		v.Unlock = ins.ReadInt(); 
	}
}
