/*
 * Defines an equipment record and how it crosses the Packet stream. EEquipmentType wraps the int
 * slot code and writes it as one int. SEquipmentPrototype holds a name, a model bundle name, a
 * rarity and two sets of float stats, and EquipDataMap keys prototypes by int. Writing the map
 * emits the count, then each key and prototype. Each prototype writes its fields in a fixed order
 * that Read consumes identically, so the two methods must change together.
 */
using System.Collections.Generic;
using System;

public class EEquipmentType
{
	/// <summary>
	/// Codes 1 to 4 have no constant here, and Read keeps whatever int arrives.
	/// </summary>
	public const int eEquipmentType_Invalid = (0);
	public const int eEquipmentType_Cuirass = (5);
	public const int eEquipmentType_Ring = (6);
	public const int eEquipmentType_Armor = (7);
	public const int eEquipmentType_Necklace = (8);
	public const int eEquipmentType_Weapon = (9);
	private int _value;
	/// <summary>
	/// A default instance holds the invalid code, 0.
	/// </summary>
	public EEquipmentType()
	{
		_value = eEquipmentType_Invalid;
	}
	public EEquipmentType( int v)
	{
		_value = v;
	}
	public static void Write(Packet ins,EEquipmentType v)
	{
		ins.WriteInt( v._value );
	}
	public static void Read(Packet os, out EEquipmentType v)
	{
		v = new EEquipmentType();
		v._value = os.ReadInt();
	}
	public int Get()
	{
		return _value;
	}
	public void Set(int v)
	{
		_value = v;
	}
	public string GetString()
	{
		return ( _value ).ToString();
	}
}

public class SEquipmentPrototype 
{
	public int ID;
	/// <summary>
	/// This is declared second but is written after the two name strings, so the wire order follows
	/// Write, not declaration order.
	/// </summary>
	public EEquipmentType EquipType;
	public string EquipName = string.Empty; //装备的显示名称
	public string Bundlename = string.Empty; //模型的Bundle名称
	public int Rarity;    //稀有度
	public float VIT; 
	public float STR; 
	public float AGI;
	public float INT;
	public float HP;
	public float ATK;
	public float DEF;
	public float MATK;
	public float MDEF; 
	public float CRI;
	public float FLEE;
	public float HPHF;
	public float MPHF;
	public float Through;   //贯穿
	public float Vampire;     //吸血
	public float EnergyDown; //能量消耗
	public float CtrlDown; //控制减免
	public float Ignoremagic; //无视魔防
	public float Skilllevel;//技能等级
	public float Resistance;//抗性
	/// <summary>
	/// The suffixed fields form a second stat set written after Resistance. It has 12 values and
	/// has no counterpart for CRI, FLEE, MPHF, Vampire, EnergyDown, CtrlDown, Skilllevel or
	/// Resistance.
	/// </summary>
	public float VIT1; 
	public float STR1; 
	public float AGI1;
	public float INT1;
	public float HP1;
	public float ATK1;
	public float DEF1;
	public float MATK1;
	public float MDEF1; 
	public float HPHF1;
	public float Through1;   //贯穿
	public float Ignoremagic1; //无视魔防

	/// <summary>
	/// Only ID is set and EquipType stays null, so it must be assigned before Write, which reads
	/// its value through EEquipmentType.Write.
	/// </summary>
	public SEquipmentPrototype()
	{
		ID = 0;
	}
	/// <summary>
	/// The wire layout is an int ID, two strings, the type as one int, an int rarity, then 32
	/// floats (20 in the first set, 12 in the second).
	/// </summary>
	public static void Write(Packet os, SEquipmentPrototype v)
	{
		os.WriteInt( v.ID );
		os.WriteString( v.EquipName );
		os.WriteString( v.Bundlename );
		EEquipmentType.Write(os, v.EquipType);
		os.WriteInt( v.Rarity );
		os.WriteFloat( v.VIT );
		os.WriteFloat( v.STR );
		os.WriteFloat( v.AGI );
		os.WriteFloat( v.INT );
		os.WriteFloat( v.HP );
		os.WriteFloat( v.ATK );
		os.WriteFloat( v.DEF );
		os.WriteFloat( v.MATK );
		os.WriteFloat( v.MDEF );
		os.WriteFloat( v.CRI );
		os.WriteFloat( v.FLEE );
		os.WriteFloat( v.HPHF );
		os.WriteFloat( v.MPHF );
		os.WriteFloat( v.Through );
		os.WriteFloat( v.Vampire );
		os.WriteFloat( v.EnergyDown );
		os.WriteFloat( v.CtrlDown );
		os.WriteFloat( v.Ignoremagic );
		os.WriteFloat( v.Skilllevel );
		os.WriteFloat( v.Resistance );
		os.WriteFloat( v.VIT1 );
		os.WriteFloat( v.STR1 );
		os.WriteFloat( v.AGI1 );
		os.WriteFloat( v.INT1 );
		os.WriteFloat( v.HP1 );
		os.WriteFloat( v.ATK1 );
		os.WriteFloat( v.DEF1 );
		os.WriteFloat( v.MATK1 );
		os.WriteFloat( v.MDEF1 );
		os.WriteFloat( v.HPHF1 );
		os.WriteFloat( v.Through1 );
		os.WriteFloat( v.Ignoremagic1 );
	}
	
	/// <summary>
	/// Consumes exactly what Write produced, in the same order. Moving one field on either side
	/// shifts every later value.
	/// </summary>
	public static void Read(Packet ins, out SEquipmentPrototype v)
	{
		v = new SEquipmentPrototype();
		v.ID = ins.ReadInt();
		v.EquipName = ins.ReadString();
		v.Bundlename = ins.ReadString();
		// EEquipmentType.Read always builds a fresh instance, so EquipType is non-null after this.
		EEquipmentType.Read(ins, out v.EquipType);
		v.Rarity = ins.ReadInt();
		v.VIT =  ins.ReadFloat();
		v.STR = ins.ReadFloat();
		v.AGI =  ins.ReadFloat();
		v.INT = ins.ReadFloat();
		v.HP =  ins.ReadFloat();
		v.ATK = ins.ReadFloat();
		v.DEF =  ins.ReadFloat();
		v.MATK = ins.ReadFloat();
		v.MDEF =  ins.ReadFloat();
		v.CRI = ins.ReadFloat();
		v.FLEE =  ins.ReadFloat();
		v.HPHF = ins.ReadFloat();
		v.MPHF =  ins.ReadFloat();
		v.Through = ins.ReadFloat();
		v.Vampire =  ins.ReadFloat();
		v.EnergyDown = ins.ReadFloat();
		v.CtrlDown =  ins.ReadFloat();
		v.Ignoremagic = ins.ReadFloat();
		v.Skilllevel =  ins.ReadFloat();
		v.Resistance = ins.ReadFloat();
		v.VIT1 =  ins.ReadFloat();
		v.STR1 = ins.ReadFloat();
		v.AGI1 =  ins.ReadFloat();
		v.INT1 = ins.ReadFloat();
		v.HP1 =  ins.ReadFloat();
		v.ATK1 = ins.ReadFloat();
		v.DEF1 =  ins.ReadFloat();
		v.MATK1 = ins.ReadFloat();
		v.MDEF1 =  ins.ReadFloat();
		v.HPHF1 = ins.ReadFloat();
		v.Through1 =  ins.ReadFloat();
		v.Ignoremagic1 = ins.ReadFloat();
	}
}

/// <summary>
/// Keys are written apart from each prototype's own ID, and nothing here checks that they match.
/// </summary>
public class EquipDataMap : Dictionary<int, SEquipmentPrototype>
{
	public EquipDataMap()
	{	}
	
	public static void Write(Packet os, EquipDataMap v)
	{
		// The count goes first so Read knows how many pairs follow. For example, two entries give
		// 2, key, prototype, key, prototype.
		os.WriteInt((int)v.Count);
		foreach (KeyValuePair<int, SEquipmentPrototype> pair in v)
		{
			os.WriteInt(pair.Key);
			SEquipmentPrototype.Write(os, pair.Value);
		}
	}
	
	public static void Read(Packet ins, out EquipDataMap v)
	{
		v = new EquipDataMap();
		int mapCount = ins.ReadInt();
		for (int i = 0; i < mapCount; ++i)
		{
			int key = ins.ReadInt();
			SEquipmentPrototype value;
			SEquipmentPrototype.Read(ins, out value);
			// A key repeated in the stream makes Add throw, which ends the read.
			v.Add(key, value);
		}
	}
}
