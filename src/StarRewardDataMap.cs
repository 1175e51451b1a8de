/*
 * Maps an int key to a list of SMapStarRewardData records. On the wire, an entry count comes
 * first, then per entry the key, the list's count and that many three-int records.
 */
using System.Collections.Generic;
using System;


public class StarRewardDataMap : Dictionary<int, VectorStarRewardData>
{
	public StarRewardDataMap()
		:base()
	{	}
	
	public static void Write(Packet os, StarRewardDataMap v)
	{
		os.WriteInt((int)v.Count);
		foreach (KeyValuePair<int, VectorStarRewardData> pair in v)
		{
			os.WriteInt(pair.Key);
			VectorStarRewardData.Write(os, pair.Value);
		}
	}
	
	public static void Read(Packet ins, out StarRewardDataMap v)
	{
		v = new StarRewardDataMap();
		int mapCount = ins.ReadInt();
		for (int i = 0; i < mapCount; ++i)
		{
			int key = ins.ReadInt();
			VectorStarRewardData value;
			VectorStarRewardData.Read(ins, out value);
			v.Add(key, value);
		}
	}
}
