/*
 * Serializes an ArrayList of SAcceptMissionRelate as an int count, then each element's mission
 * track. Write casts every element in its foreach, so an element of another type throws
 * InvalidCastException.
 */
using System;
using System.Collections;

public class vectorSAcceptMissionRelate : ArrayList
{

	public vectorSAcceptMissionRelate()
		:base()
	{
		
	}
	
	public static void Write(Packet os, vectorSAcceptMissionRelate v)
	{
		os.WriteInt( v.Count );
		foreach( SAcceptMissionRelate val in v )
		{
			SAcceptMissionRelate.Write(os,val );
		}
	}
	
	public static void Read(Packet ins, out vectorSAcceptMissionRelate v)
	{
		v = new vectorSAcceptMissionRelate();
		
		int size = ins.ReadInt();
		for( int cnt = 0; cnt < size; ++cnt )
		{
			SAcceptMissionRelate val;
			SAcceptMissionRelate.Read(ins, out val);
			v.Add(val);
		}
	}

}
