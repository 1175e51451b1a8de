/*
 * Keeps per-day PvE counters for attacks, purchases and equipment drops, and serializes them as
 * three ints. DayPveDataMap keys these records by int. It writes an int count followed by each key
 * and record, and Read consumes them in that same order.
 */
using System.Collections.Generic;
using System;

public class SDayPveData 
{
	public int attackCount;            //攻击次数
	public int buyCount;               //买次数
	public int dropCount;              //产出的装备数量
	public SDayPveData()
	{
		attackCount = 0;
		buyCount = 0;
		dropCount = 0;
	}
	public static void Write(Packet os, SDayPveData v)
	{
		os.WriteInt( v.attackCount ); 
		os.WriteInt( v.buyCount ); 
		os.WriteInt( v.dropCount ); 
	}
	
	public static void Read(Packet ins, out SDayPveData v)
	{
		v = new SDayPveData();
		v.attackCount = ins.ReadInt(); 
		v.buyCount = ins.ReadInt(); 
		v.dropCount = ins.ReadInt(); 
	}
}

public class DayPveDataMap : Dictionary<int, SDayPveData>
{
	public DayPveDataMap()
	{	}
	
	public static void Write(Packet os, DayPveDataMap v)
	{
		os.WriteInt((int)v.Count);
		foreach (KeyValuePair<int, SDayPveData> pair in v)
		{
			os.WriteInt(pair.Key);
			SDayPveData.Write(os, pair.Value);
		}
	}
	
	public static void Read(Packet ins, out DayPveDataMap v)
	{
		v = new DayPveDataMap();
		// Each pair is one int key plus three ints. For example, a count of 2 consumes 1 + 2 × 4 =
		// 9 ints in all.
		int mapCount = ins.ReadInt();
		for (int i = 0; i < mapCount; ++i)
		{
			int key = ins.ReadInt();
			SDayPveData value;
			SDayPveData.Read(ins, out value);
			v.Add(key, value);
		}
	}
}
