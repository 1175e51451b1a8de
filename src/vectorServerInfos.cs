/*
 * Writes a list of SServerInfo entries to a Packet as an int count followed by each entry, and
 * reads them back in that order.
 */
using System.Collections;
using System;

public class vectorServerInfos : ArrayList
{
	public vectorServerInfos() : base()
	{

	}
	//Serialize;
	public static void Write(Packet os, vectorServerInfos v)
	{
		os.WriteInt(v.Count);
		foreach (SServerInfo a in v)
		{
			SServerInfo.Write(os, a);
		}

	}
	public static void Read(Packet ins, out vectorServerInfos v)
	{
		v = new vectorServerInfos();
		// A zero or negative count leaves the list empty.
		int size = ins.ReadInt();
		for (int i = 0; i < size; i++)
		{
			SServerInfo inst;
			SServerInfo.Read(ins, out inst);
			v.Add(inst);
		}
	}

}
