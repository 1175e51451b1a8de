/*
 * Serializes an int-keyed map of SAccumulateGold records as an int count, then each key followed
 * by its record. Read consumes the same layout in the same order.
 */
using System.Collections.Generic;
using System;


public class AccumulateGoldMap : Dictionary<int, SAccumulateGold>
{
	public AccumulateGoldMap()
		:base()
	{	}
	
	public static void Write(Packet os, AccumulateGoldMap v)
	{
		os.WriteInt((int)v.Count);
		foreach (KeyValuePair<int, SAccumulateGold> pair in v)
		{
			os.WriteInt(pair.Key);
			SAccumulateGold.Write(os, pair.Value);
		}
	}
	
	public static void Read(Packet ins, out AccumulateGoldMap v)
	{
		v = new AccumulateGoldMap();
		int mapCount = ins.ReadInt();
		for (int i = 0; i < mapCount; ++i)
		{
			int key = ins.ReadInt();
			SAccumulateGold value;
			SAccumulateGold.Read(ins, out value);
			// If the stream repeats a key, Add throws and the read stops.
			v.Add(key, value);
		}
	}
}
