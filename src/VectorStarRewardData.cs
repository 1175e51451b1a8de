/*
 * Writes an ArrayList of SMapStarRewardData as a count, then three ints per record. For example, 2
 * records take 1 + 2 × 3 = 7 ints. Read rebuilds the list in order.
 */
using System;
using System.Collections;

public class VectorStarRewardData : ArrayList
{

	public VectorStarRewardData()
		:base()
	{
		
	}
	
	public static void Write(Packet os, VectorStarRewardData v)
	{
		os.WriteInt( v.Count );
		foreach( SMapStarRewardData val in v )
		{
			SMapStarRewardData.Write(os,val );
		}
	}
	
	public static void Read(Packet ins, out VectorStarRewardData v)
	{
		v = new VectorStarRewardData();
		
		int size = ins.ReadInt();
		for( int cnt = 0; cnt < size; ++cnt )
		{
			SMapStarRewardData val;
			SMapStarRewardData.Read(ins, out val);
			v.Add(val);
		}
	}

}
