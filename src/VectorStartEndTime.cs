/*
 * Serializes an ArrayList of SStartEndTime periods as a count, then the start and end of each
 * period. A read count of zero or less yields an empty list.
 */
using System;
using System.Collections;

public class VectorStartEndTime : ArrayList
{

	public VectorStartEndTime()
		:base()
	{
		
	}
	
	public static void Write(Packet os, VectorStartEndTime v)
	{
		os.WriteInt( v.Count );
		foreach( SStartEndTime val in v )
		{
			SStartEndTime.Write(os,val );
		}
	}
	
	public static void Read(Packet ins, out VectorStartEndTime v)
	{
		v = new VectorStartEndTime();
		
		int size = ins.ReadInt();
		for( int cnt = 0; cnt < size; ++cnt )
		{
			SStartEndTime val;
			SStartEndTime.Read(ins, out val);
			v.Add(val);
		}
	}

}
