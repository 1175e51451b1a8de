/*
 * Serializes an int-keyed map of SMapSwithData entries as an int count, then each key followed by
 * that entry's fields. Read rebuilds the map in the same order.
 */
using System.Collections.Generic;
using System;


public class IDSMapSwithDataMap : Dictionary<int, SMapSwithData>
{
	public IDSMapSwithDataMap()
		:base()
	{	}
	
	public static void Write(Packet os, IDSMapSwithDataMap v)
	{
		os.WriteInt((int)v.Count);
		foreach (KeyValuePair<int, SMapSwithData> pair in v)
		{
			os.WriteInt(pair.Key);
			SMapSwithData.Write(os, pair.Value);
		}
	}
	
	public static void Read(Packet ins, out IDSMapSwithDataMap v)
	{
		v = new IDSMapSwithDataMap();
		int mapCount = ins.ReadInt();
		for (int i = 0; i < mapCount; ++i)
		{
			int key = ins.ReadInt();
			SMapSwithData value;
			SMapSwithData.Read(ins, out value);
			// A key repeated in the stream makes Add throw.
			v.Add(key, value);
		}
	}
}
