/*
 * Stores SPvpRankTime records in an ArrayList and writes the count, then each record's two ints.
 * For example, 3 records take 1 + 3 × 2 = 7 ints.
 */
using System;
using System.Collections;

public class VectorPvpRankTime : ArrayList
{

	public VectorPvpRankTime()
		:base()
	{
		
	}
	
	public static void Write(Packet os, VectorPvpRankTime v)
	{
		os.WriteInt( v.Count );
		foreach( SPvpRankTime val in v )
		{
			SPvpRankTime.Write(os,val );
		}
	}
	
	public static void Read(Packet ins, out VectorPvpRankTime v)
	{
		v = new VectorPvpRankTime();
		
		int size = ins.ReadInt();
		for( int cnt = 0; cnt < size; ++cnt )
		{
			SPvpRankTime val;
			SPvpRankTime.Read(ins, out val);
			v.Add(val);
		}
	}

}
