/*
 * Serializes an int-keyed map of SChargeReward records as an int count, then each key and that
 * record's fields. Read consumes them in the same order.
 */
using System.Collections.Generic;
using System;


public class ChargeRewardMap : Dictionary<int, SChargeReward>
{
	public ChargeRewardMap()
		:base()
	{	}
	
	public static void Write(Packet os, ChargeRewardMap v)
	{
		os.WriteInt((int)v.Count);
		foreach (KeyValuePair<int, SChargeReward> pair in v)
		{
			os.WriteInt(pair.Key);
			SChargeReward.Write(os, pair.Value);
		}
	}
	
	public static void Read(Packet ins, out ChargeRewardMap v)
	{
		v = new ChargeRewardMap();
		// A count of zero or less leaves the map empty.
		int mapCount = ins.ReadInt();
		for (int i = 0; i < mapCount; ++i)
		{
			int key = ins.ReadInt();
			SChargeReward value;
			SChargeReward.Read(ins, out value);
			v.Add(key, value);
		}
	}
}
