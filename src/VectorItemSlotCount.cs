/*
 * Serializes an untyped list of SItemSlotCount as its count followed by each item. Write's foreach
 * casts every element, so an element of another type throws.
 */
using System;
using System.Collections;

public class VectorItemSlotCount : ArrayList
{

	public VectorItemSlotCount()
		:base()
	{
		
	}
	
	public static void Write(Packet os, VectorItemSlotCount v)
	{
		os.WriteInt( v.Count );
		foreach( SItemSlotCount val in v )
		{
			SItemSlotCount.Write(os,val );
		}
	}
	
	public static void Read(Packet ins, out VectorItemSlotCount v)
	{
		v = new VectorItemSlotCount();
		
		int size = ins.ReadInt();
		for( int cnt = 0; cnt < size; ++cnt )
		{
			SItemSlotCount val;
			SItemSlotCount.Read(ins, out val);
			v.Add(val);
		}
	}

}
