/*
 * Defines plain records for furnace, guild expedition, hire card, online war, seven-day, activity
 * and event shop data, and converts each to and from a Packet stream. Every record has a static
 * Write that emits its fields in one fixed order and a static Read that builds a new instance and
 * consumes the same fields in the same order. Dictionary wrappers write an int count and then a
 * key and a value for each entry, and the one list wrapper writes a count and then its elements.
 * Because records nest (days inside seven-day data, cards inside tasks, card maps inside player
 * maps), a stream is a depth-first walk, and one mismatched field shifts everything read after it.
 * The enum-like classes wrap a single int with named constants and go over the wire as that bare
 * int.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// Furnace level record. The empty constructor leaves MaterialMap and both unlock vectors null
/// until Read or the caller assigns them.
/// </summary>
public class SFurnanceLevel
{
        public int ID;
        public int level;
        public mapIntInt MaterialMap;
        public int needTime;
        public vectorInt UnlockComposeEquip;
        public vectorInt UnlockDeComposeEquip;
        public SFurnanceLevel(){
            }
        /// <summary>
        /// Emits ID, level, MaterialMap, needTime and then the two unlock vectors. Read below
        /// consumes exactly this sequence, so a field added here must be added at the same position
        /// there, or every later field is decoded from the wrong bytes.
        /// </summary>
        public static void Write(Packet os, SFurnanceLevel v)
        {
                os . WriteInt(v.ID);
                os . WriteInt(v.level);
                mapIntInt . Write(os, v.MaterialMap);
                os . WriteInt(v.needTime);
                vectorInt . Write(os, v.UnlockComposeEquip);
                vectorInt . Write(os, v.UnlockDeComposeEquip);
        }

        /// <summary>
        /// Always allocates a fresh instance and overwrites each field straight from the stream.
        /// Nothing is range-checked, so a negative level or needTime is kept exactly as read.
        /// </summary>
        public static void Read(Packet ins, out SFurnanceLevel v)
        {
                v = new SFurnanceLevel();
                v.ID = ins . ReadInt();
                v.level = ins . ReadInt();
                mapIntInt . Read(ins, out v.MaterialMap);
                v.needTime = ins . ReadInt();
                vectorInt . Read(ins, out v.UnlockComposeEquip);
                vectorInt . Read(ins, out v.UnlockDeComposeEquip);
        }
}
/// <summary>
/// Int-keyed map of level records. On the wire it is an int count and then, for each entry, an int
/// key followed by a full SFurnanceLevel body.
/// </summary>
public class MapFurnanceLevel : Dictionary<int, SFurnanceLevel>
{
	public static void Write(Packet os, MapFurnanceLevel v)
	{
		// The count prefix is the only thing that tells Read how many pairs to consume. v must not
		// be null, because Count is read from it directly.
		os.WriteInt(v.Count);
		// Entries are written in the dictionary's enumeration order. Read rebuilds them by key, so
		// that order does not change the resulting map.
		foreach(KeyValuePair<int, SFurnanceLevel> item in v)
		{
			os.WriteInt(item.Key);
			SFurnanceLevel.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapFurnanceLevel v)
	{
		v = new MapFurnanceLevel();
		// A count of 0, or any negative count, skips the loop and yields an empty map. For
		// example, count 2 followed by key 5 with its body and key 7 with its body yields two
		// entries.
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			SFurnanceLevel tpvalue;
			tpkey = ins.ReadInt();
			SFurnanceLevel.Read(ins, out tpvalue);
			// Add throws on a key that is already present, so a stream with a repeated key aborts
			// the read instead of overwriting the earlier entry.
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Same count-then-pairs layout as the int-keyed maps, but keys are longs written with WriteLong
/// and each value goes through SGuildMemberUseInfo's Write/Read.
/// </summary>
public class MapGuildMemberUseInfo : Dictionary<long, SGuildMemberUseInfo>
{
	public static void Write(Packet os, MapGuildMemberUseInfo v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, SGuildMemberUseInfo> item in v)
		{
			os.WriteLong(item.Key);
			SGuildMemberUseInfo.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapGuildMemberUseInfo v)
	{
		v = new MapGuildMemberUseInfo();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			long tpkey;
			SGuildMemberUseInfo tpvalue;
			// The key must be read as a long to match WriteLong in Write. Reading it as an int
			// would misalign the value body and every entry after it.
			tpkey = ins.ReadLong();
			SGuildMemberUseInfo.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Decompose record. It has no time field, unlike the level and compose records, so its wire form
/// is an int, a map and two ints.
/// </summary>
public class SFurnanceDeCompose
{
        public int ID;
        public mapIntInt MaterialMap;
        public int needEnergy;
        public int needFurnanceLevel;
        public SFurnanceDeCompose(){
            }
        /// <summary>
        /// Order is ID, MaterialMap, needEnergy, needFurnanceLevel. Read mirrors it field for
        /// field.
        /// </summary>
        public static void Write(Packet os, SFurnanceDeCompose v)
        {
                os . WriteInt(v.ID);
                mapIntInt . Write(os, v.MaterialMap);
                os . WriteInt(v.needEnergy);
                os . WriteInt(v.needFurnanceLevel);
        }

        public static void Read(Packet ins, out SFurnanceDeCompose v)
        {
                v = new SFurnanceDeCompose();
                v.ID = ins . ReadInt();
                mapIntInt . Read(ins, out v.MaterialMap);
                v.needEnergy = ins . ReadInt();
                v.needFurnanceLevel = ins . ReadInt();
        }
}
/// <summary>
/// Int-keyed map of decompose records, serialized as a count and then key/body pairs. Repeated keys
/// make Read throw through Add.
/// </summary>
public class MapFurnanceDeCompose : Dictionary<int, SFurnanceDeCompose>
{
	public static void Write(Packet os, MapFurnanceDeCompose v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SFurnanceDeCompose> item in v)
		{
			os.WriteInt(item.Key);
			SFurnanceDeCompose.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapFurnanceDeCompose v)
	{
		v = new MapFurnanceDeCompose();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			SFurnanceDeCompose tpvalue;
			tpkey = ins.ReadInt();
			SFurnanceDeCompose.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Compose record carrying two mapIntInt fields, MaterialMap and needGuildMaterialMap. The
/// constructor leaves both null.
/// </summary>
public class SFurnanceCompose
{
        public int ID;
        public mapIntInt MaterialMap;
        public int needEnergy;
        public int needTime;
        public int needFurnanceLevel;
        public mapIntInt needGuildMaterialMap;
        public SFurnanceCompose(){
            }
        /// <summary>
        /// The two maps sit at opposite ends of the stream, first after ID and last after
        /// needFurnanceLevel. Because both use the same map type, swapping their positions on one
        /// side would still decode but would exchange their contents.
        /// </summary>
        public static void Write(Packet os, SFurnanceCompose v)
        {
                os . WriteInt(v.ID);
                mapIntInt . Write(os, v.MaterialMap);
                os . WriteInt(v.needEnergy);
                os . WriteInt(v.needTime);
                os . WriteInt(v.needFurnanceLevel);
                mapIntInt . Write(os, v.needGuildMaterialMap);
        }

        /// <summary>
        /// Consumes fields in the same order Write emits them. needEnergy, needTime and
        /// needFurnanceLevel are all ints, so misordering them would not fail and would silently
        /// mix up their values.
        /// </summary>
        public static void Read(Packet ins, out SFurnanceCompose v)
        {
                v = new SFurnanceCompose();
                v.ID = ins . ReadInt();
                mapIntInt . Read(ins, out v.MaterialMap);
                v.needEnergy = ins . ReadInt();
                v.needTime = ins . ReadInt();
                v.needFurnanceLevel = ins . ReadInt();
                mapIntInt . Read(ins, out v.needGuildMaterialMap);
        }
}
/// <summary>
/// Int-keyed map of compose records with the usual count-then-pairs layout.
/// </summary>
public class MapFurnanceCompose : Dictionary<int, SFurnanceCompose>
{
	public static void Write(Packet os, MapFurnanceCompose v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SFurnanceCompose> item in v)
		{
			os.WriteInt(item.Key);
			SFurnanceCompose.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapFurnanceCompose v)
	{
		v = new MapFurnanceCompose();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			SFurnanceCompose tpvalue;
			tpkey = ins.ReadInt();
			SFurnanceCompose.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Equip record: one long (uuid) and then three ints. Write and Read keep that order, so the long
/// has to be handled with the long calls on both sides.
/// </summary>
public class SFurnanceEquipInfo
{
        public long uuid;
        public int equipID;
        public int beginFuranceTime;
        public int subMinute;
        public SFurnanceEquipInfo(){
            }
        public static void Write(Packet os, SFurnanceEquipInfo v)
        {
                os . WriteLong(v.uuid);
                os . WriteInt(v.equipID);
                os . WriteInt(v.beginFuranceTime);
                os . WriteInt(v.subMinute);
        }

        public static void Read(Packet ins, out SFurnanceEquipInfo v)
        {
                v = new SFurnanceEquipInfo();
                v.uuid = ins . ReadLong();
                v.equipID = ins . ReadInt();
                v.beginFuranceTime = ins . ReadInt();
                v.subMinute = ins . ReadInt();
        }
}
/// <summary>
/// Long-keyed map of equip records. The key is written separately from each value's own uuid field,
/// and nothing here keeps the two equal.
/// </summary>
public class MapSFurnanceEquipInfo : Dictionary<long, SFurnanceEquipInfo>
{
	public static void Write(Packet os, MapSFurnanceEquipInfo v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, SFurnanceEquipInfo> item in v)
		{
			os.WriteLong(item.Key);
			SFurnanceEquipInfo.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapSFurnanceEquipInfo v)
	{
		v = new MapSFurnanceEquipInfo();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			long tpkey;
			SFurnanceEquipInfo tpvalue;
			tpkey = ins.ReadLong();
			SFurnanceEquipInfo.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Card slot record. The constructor sets multiply to 1 rather than 0, nickname starts as
/// string.Empty and cardInfo starts null.
/// </summary>
public class SGuildExpiditionCardInfo
{
        public long userID;
        public string nickname = string.Empty;
        public SItemInfo cardInfo;
        public int multiply;
        public int gotReward;
        public int element;
        /// <summary>
        /// These defaults only matter for objects built in code. Read overwrites every field right
        /// after calling this constructor.
        /// </summary>
        public SGuildExpiditionCardInfo(){
            userID  = 0;
            multiply  = 1;
            gotReward  = 0;
            element  = 0;
            }
        /// <summary>
        /// Emits a long, a string, the nested SItemInfo body and then three ints. Write passes
        /// cardInfo on as is, so it must already be set before calling this.
        /// </summary>
        public static void Write(Packet os, SGuildExpiditionCardInfo v)
        {
                os . WriteLong(v.userID);
                os . WriteString(v.nickname);
                SItemInfo . Write(os, v.cardInfo);
                os . WriteInt(v.multiply);
                os . WriteInt(v.gotReward);
                os . WriteInt(v.element);
        }

        public static void Read(Packet ins, out SGuildExpiditionCardInfo v)
        {
                v = new SGuildExpiditionCardInfo();
                v.userID = ins . ReadLong();
                v.nickname = ins . ReadString();
                // The nested item body is read between nickname and multiply, matching where Write
                // places it.
                SItemInfo . Read(ins, out v.cardInfo);
                v.multiply = ins . ReadInt();
                v.gotReward = ins . ReadInt();
                v.element = ins . ReadInt();
        }
}
/// <summary>
/// Int-keyed map of card slot records with a count prefix. Duplicate keys in the stream make Read
/// throw.
/// </summary>
public class MapGuildExpeditionCardInfo : Dictionary<int, SGuildExpiditionCardInfo>
{
	public static void Write(Packet os, MapGuildExpeditionCardInfo v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SGuildExpiditionCardInfo> item in v)
		{
			os.WriteInt(item.Key);
			SGuildExpiditionCardInfo.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapGuildExpeditionCardInfo v)
	{
		v = new MapGuildExpeditionCardInfo();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			SGuildExpiditionCardInfo tpvalue;
			tpkey = ins.ReadInt();
			SGuildExpiditionCardInfo.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Hire card record holding a nested item, then three ints, one long (setTime) and three more ints.
/// </summary>
public class SHireCardInfo
{
        public SItemInfo cardInfo;
        public int multiply;
        public int gotReward;
        public int element;
        public long setTime;
        public int sellPrice;
        public int timePrice;
        public int sellMoney;
        /// <summary>
        /// Every numeric field starts at 0 except multiply, which starts at 1. cardInfo stays null
        /// until assigned.
        /// </summary>
        public SHireCardInfo(){
            multiply  = 1;
            gotReward  = 0;
            element  = 0;
            setTime  = 0;
            sellPrice  = 0;
            timePrice  = 0;
            sellMoney  = 0;
            }
        /// <summary>
        /// setTime is the only long in this record, and it sits after element and before the three
        /// price fields. Read must use ReadLong at exactly that point.
        /// </summary>
        public static void Write(Packet os, SHireCardInfo v)
        {
                SItemInfo . Write(os, v.cardInfo);
                os . WriteInt(v.multiply);
                os . WriteInt(v.gotReward);
                os . WriteInt(v.element);
                os . WriteLong(v.setTime);
                os . WriteInt(v.sellPrice);
                os . WriteInt(v.timePrice);
                os . WriteInt(v.sellMoney);
        }

        public static void Read(Packet ins, out SHireCardInfo v)
        {
                v = new SHireCardInfo();
                SItemInfo . Read(ins, out v.cardInfo);
                v.multiply = ins . ReadInt();
                v.gotReward = ins . ReadInt();
                v.element = ins . ReadInt();
                v.setTime = ins . ReadLong();
                v.sellPrice = ins . ReadInt();
                v.timePrice = ins . ReadInt();
                v.sellMoney = ins . ReadInt();
        }
}
/// <summary>
/// Int-keyed map of hire cards. It also serves as the inner map of MapPlayerHireCardInfo.
/// </summary>
public class MapHireCardInfo : Dictionary<int, SHireCardInfo>
{
	public static void Write(Packet os, MapHireCardInfo v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SHireCardInfo> item in v)
		{
			os.WriteInt(item.Key);
			SHireCardInfo.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapHireCardInfo v)
	{
		v = new MapHireCardInfo();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			SHireCardInfo tpvalue;
			tpkey = ins.ReadInt();
			SHireCardInfo.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Two-level map: each outer long key owns a whole MapHireCardInfo. For example, one key holding
/// two cards is written as count 1, the long key, inner count 2, and then two int key/card-body
/// pairs.
/// </summary>
public class MapPlayerHireCardInfo : Dictionary<long, MapHireCardInfo>
{
	public static void Write(Packet os, MapPlayerHireCardInfo v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, MapHireCardInfo> item in v)
		{
			os.WriteLong(item.Key);
			// Each inner map writes its own count, so inner maps of different sizes can share one
			// stream without any extra length field.
			MapHireCardInfo.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapPlayerHireCardInfo v)
	{
		v = new MapPlayerHireCardInfo();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			long tpkey;
			MapHireCardInfo tpvalue;
			tpkey = ins.ReadLong();
			// Reads one complete inner map, including its count, before moving on to the next
			// outer key.
			MapHireCardInfo.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Member slot record: an int slot and then a long player id. Both default to 0.
/// </summary>
public class SMemberCard
{
        public int slotID;
        public long playerID;
        public SMemberCard(){
            slotID  = 0;
            playerID  = 0;
            }
        public static void Write(Packet os, SMemberCard v)
        {
                os . WriteInt(v.slotID);
                os . WriteLong(v.playerID);
        }

        public static void Read(Packet ins, out SMemberCard v)
        {
                v = new SMemberCard();
                v.slotID = ins . ReadInt();
                v.playerID = ins . ReadLong();
        }
}
/// <summary>
/// Expedition task record. The constructor zeroes the numeric fields but leaves cardMap null.
/// </summary>
public class SGuildExpeditionTask
{
        public long taskUUID;
        public int taskID;
        public int star;
        public int robotNum;
        public long timeout;
        public MapGuildExpeditionCardInfo cardMap;
        public SGuildExpeditionTask(){
            taskUUID  = 0;
            taskID  = 0;
            star  = 0;
            robotNum  = 0;
            timeout  = 0;
            }
        public static void Write(Packet os, SGuildExpeditionTask v)
        {
                os . WriteLong(v.taskUUID);
                os . WriteInt(v.taskID);
                os . WriteInt(v.star);
                os . WriteInt(v.robotNum);
                os . WriteLong(v.timeout);
                // cardMap is handed straight to the map writer, which reads its Count, so it has
                // to be assigned before the task is written.
                MapGuildExpeditionCardInfo . Write(os, v.cardMap);
        }

        public static void Read(Packet ins, out SGuildExpeditionTask v)
        {
                v = new SGuildExpeditionTask();
                v.taskUUID = ins . ReadLong();
                v.taskID = ins . ReadInt();
                v.star = ins . ReadInt();
                v.robotNum = ins . ReadInt();
                v.timeout = ins . ReadLong();
                // The card map is the last thing read, so its count and entries end the task's
                // portion of the stream.
                MapGuildExpeditionCardInfo . Read(ins, out v.cardMap);
        }
}
/// <summary>
/// Long-keyed map of tasks. Each key is written apart from the value's taskUUID, and the codec does
/// not check that they match.
/// </summary>
public class MapGuildExpeditionTask : Dictionary<long, SGuildExpeditionTask>
{
	public static void Write(Packet os, MapGuildExpeditionTask v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, SGuildExpeditionTask> item in v)
		{
			os.WriteLong(item.Key);
			SGuildExpeditionTask.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapGuildExpeditionTask v)
	{
		v = new MapGuildExpeditionTask();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			long tpkey;
			SGuildExpeditionTask tpvalue;
			tpkey = ins.ReadLong();
			SGuildExpeditionTask.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Links a player to a guild expedition and a slot.
/// </summary>
public class SPlayerGuildExpedition
{
        public long guildID;
        public long expeditionID;
        public int slot;
        public SPlayerGuildExpedition(){
            guildID  = 0;
            expeditionID  = 0;
            // The default slot is -1, which keeps an unassigned slot apart from slot 0.
            slot  = -1;
            }
        public static void Write(Packet os, SPlayerGuildExpedition v)
        {
                os . WriteLong(v.guildID);
                os . WriteLong(v.expeditionID);
                os . WriteInt(v.slot);
        }

        public static void Read(Packet ins, out SPlayerGuildExpedition v)
        {
                v = new SPlayerGuildExpedition();
                v.guildID = ins . ReadLong();
                v.expeditionID = ins . ReadLong();
                v.slot = ins . ReadInt();
        }
}
/// <summary>
/// Long-keyed map of player expedition links with a count prefix.
/// </summary>
public class MapPlayerGuildExpedition : Dictionary<long, SPlayerGuildExpedition>
{
	public static void Write(Packet os, MapPlayerGuildExpedition v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, SPlayerGuildExpedition> item in v)
		{
			os.WriteLong(item.Key);
			SPlayerGuildExpedition.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapPlayerGuildExpedition v)
	{
		v = new MapPlayerGuildExpedition();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			long tpkey;
			SPlayerGuildExpedition tpvalue;
			tpkey = ins.ReadLong();
			SPlayerGuildExpedition.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Per-player expedition summary: two counters and then a nested map.
/// </summary>
public class SPlayerGuildExpeditionInfo
{
        public int joinNum;
        public int buyNum;
        public MapPlayerGuildExpedition mapPlayerGuildExpedition;
        /// <summary>
        /// Only the two counters are initialized. mapPlayerGuildExpedition stays null until Read or
        /// the caller fills it.
        /// </summary>
        public SPlayerGuildExpeditionInfo(){
            joinNum  = 0;
            buyNum  = 0;
            }
        public static void Write(Packet os, SPlayerGuildExpeditionInfo v)
        {
                os . WriteInt(v.joinNum);
                os . WriteInt(v.buyNum);
                // The nested map writer reads Count from this field, so it must be non-null when
                // Write is called.
                MapPlayerGuildExpedition . Write(os, v.mapPlayerGuildExpedition);
        }

        public static void Read(Packet ins, out SPlayerGuildExpeditionInfo v)
        {
                v = new SPlayerGuildExpeditionInfo();
                v.joinNum = ins . ReadInt();
                v.buyNum = ins . ReadInt();
                MapPlayerGuildExpedition . Read(ins, out v.mapPlayerGuildExpedition);
        }
}
/// <summary>
/// Wraps one int with two named constants. The int constructor, Set and Read all store any value
/// unchecked, so values other than 0 and 1 pass through unchanged.
/// </summary>
public class OnlineWarGameType
{
        public const int OnlineWar_Normal = 0;
        public const int OnlineWar_Competition = 1;
        int _value;
        public OnlineWarGameType()
        {
                _value = OnlineWar_Normal;
        }
        public OnlineWarGameType(int v)
        {
                _value = v;
        }
        /// <summary>
        /// Emits only _value as an int, so on the wire this type is indistinguishable from a bare
        /// int field.
        /// </summary>
        public static void Write(Packet ins, OnlineWarGameType v)
        {
                ins . WriteInt(v._value);
        }
        /// <summary>
        /// Builds a default instance, which holds OnlineWar_Normal, and then overwrites _value with
        /// whatever int is read.
        /// </summary>
        public static void Read(Packet os, out OnlineWarGameType v)
        {
                v = new OnlineWarGameType();
                v._value = os . ReadInt();
        }
        public int Get()
        {
                return _value;
        }
        public void Set(int v)
        {
                _value = v;
        }
        /// <summary>
        /// Returns the decimal text of the stored int, not a constant name. For example,
        /// OnlineWar_Competition gives "1".
        /// </summary>
        public string GetString()
        {
                return _value.ToString();
        }
};
/// <summary>
/// Five unsigned time fields followed by two signed level bounds. Write and Read must keep the uint
/// calls for the first five and the int calls for the last two.
/// </summary>
public class OnlineWarCompetition_TimeData
{
        public uint RegStartTime;
        public uint RegOverTime;
        public uint ActivityStartTime;
        public uint ActivityOverTime;
        public uint RoundMaxTime;
        public int RegLevelStart;
        public int RegLevelEnd;
        public OnlineWarCompetition_TimeData(){
            }
        public static void Write(Packet os, OnlineWarCompetition_TimeData v)
        {
                os . WriteUint(v.RegStartTime);
                os . WriteUint(v.RegOverTime);
                os . WriteUint(v.ActivityStartTime);
                os . WriteUint(v.ActivityOverTime);
                os . WriteUint(v.RoundMaxTime);
                os . WriteInt(v.RegLevelStart);
                os . WriteInt(v.RegLevelEnd);
        }

        public static void Read(Packet ins, out OnlineWarCompetition_TimeData v)
        {
                v = new OnlineWarCompetition_TimeData();
                v.RegStartTime = ins . ReadUint();
                v.RegOverTime = ins . ReadUint();
                v.ActivityStartTime = ins . ReadUint();
                v.ActivityOverTime = ins . ReadUint();
                v.RoundMaxTime = ins . ReadUint();
                v.RegLevelStart = ins . ReadInt();
                v.RegLevelEnd = ins . ReadInt();
        }
}
/// <summary>
/// Opponent card entry: three ints in id, level, power order.
/// </summary>
public class OnlineWarOpponentSetCards
{
        public int CardId;
        public int CardLevel;
        public int CardPower;
        public OnlineWarOpponentSetCards(){
            }
        public static void Write(Packet os, OnlineWarOpponentSetCards v)
        {
                os . WriteInt(v.CardId);
                os . WriteInt(v.CardLevel);
                os . WriteInt(v.CardPower);
        }

        public static void Read(Packet ins, out OnlineWarOpponentSetCards v)
        {
                v = new OnlineWarOpponentSetCards();
                v.CardId = ins . ReadInt();
                v.CardLevel = ins . ReadInt();
                v.CardPower = ins . ReadInt();
        }
}
/// <summary>
/// Non-generic ArrayList of opponent cards, serialized as an int count followed by each element's
/// body in index order.
/// </summary>
public class vecOnlineWarOpponentSetCards : System.Collections.ArrayList
{
	public static void Write(Packet os, vecOnlineWarOpponentSetCards v)
	{
		os.WriteInt(v.Count);
		for (int i = 0; i < v.Count; ++i)
		{
			// Each element is cast before writing, so adding an object of any other type to this
			// list makes Write throw an InvalidCastException.
			OnlineWarOpponentSetCards.Write(os, (OnlineWarOpponentSetCards)v[i]);
		}
	}

	/// <summary>
	/// Elements are appended in stream order, so indexes after Read match the indexes used by
	/// Write.
	/// </summary>
	public static void Read(Packet ins, out vecOnlineWarOpponentSetCards v)
	{
		v = new vecOnlineWarOpponentSetCards();
		int count = ins.ReadInt();
		for (int i = 0; i < count; ++i)
		{
			OnlineWarOpponentSetCards t;
			OnlineWarOpponentSetCards.Read(ins, out t);
			v.Add(t);
		}
	}
}
/// <summary>
/// Int wrapper with constants 0 through 3. The default constructor selects the login value, 0.
/// </summary>
public class ESevenDaysBaseType
{
        public const int eSevenDaysBaseType_Login = 0;
        public const int eSevenDaysBaseType_Recharge = 1;
        public const int eSevenDaysBaseType_Special = 2;
        public const int eSevenDaysBaseType_HalfSell = 3;
        int _value;
        public ESevenDaysBaseType()
        {
                _value = eSevenDaysBaseType_Login;
        }
        public ESevenDaysBaseType(int v)
        {
                _value = v;
        }
        public static void Write(Packet ins, ESevenDaysBaseType v)
        {
                ins . WriteInt(v._value);
        }
        public static void Read(Packet os, out ESevenDaysBaseType v)
        {
                v = new ESevenDaysBaseType();
                v._value = os . ReadInt();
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
                return _value.ToString();
        }
};
/// <summary>
/// Int wrapper whose constants run from 1 to 14, with no named value for 0. The default constructor
/// therefore selects 1, not 0.
/// </summary>
public class ESevenDaysSpecialType
{
        public const int eSevenDaysSpecialType_CardEvolve = 1;
        public const int eSevenDaysSpecialType_NormalStage = 2;
        public const int eSevenDaysSpecialType_EuipmentEvolve = 3;
        public const int eSevenDaysSpecialType_HardStage = 4;
        public const int eSevenDaysSpecialType_CardUpgrade = 5;
        public const int eSevenDaysSpecialType_EquipmentUpgrade = 6;
        public const int eSevenDaysSpecialType_ArenaRank = 7;
        public const int eSevenDaysSpecialType_ArenaTimes = 8;
        public const int eSevenDaysSpecialType_RaidBossNum = 9;
        public const int eSevenDaysSpecialType_LostIslandNum = 10;
        public const int eSevenDaysSpecialType_NightmareStage = 11;
        public const int eSevenDaysSpecialType_OccupeMine = 12;
        public const int eSevenDaysSpecialType_TeamPower = 13;
        public const int eSevenDaysSpecialType_PlayerLevel = 14;
        int _value;
        public ESevenDaysSpecialType()
        {
                _value = eSevenDaysSpecialType_CardEvolve;
        }
        public ESevenDaysSpecialType(int v)
        {
                _value = v;
        }
        public static void Write(Packet ins, ESevenDaysSpecialType v)
        {
                ins . WriteInt(v._value);
        }
        public static void Read(Packet os, out ESevenDaysSpecialType v)
        {
                v = new ESevenDaysSpecialType();
                v._value = os . ReadInt();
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
                return _value.ToString();
        }
};
/// <summary>
/// One event entry: a progress number and a claimed flag, both ints defaulting to 0.
/// </summary>
public class SSevenDaysEvent
{
        public int num;
        public int isGot;
        public SSevenDaysEvent(){
            num  = 0;
            isGot  = 0;
            }
        public static void Write(Packet os, SSevenDaysEvent v)
        {
                os . WriteInt(v.num);
                os . WriteInt(v.isGot);
        }

        public static void Read(Packet ins, out SSevenDaysEvent v)
        {
                v = new SSevenDaysEvent();
                v.num = ins . ReadInt();
                v.isGot = ins . ReadInt();
        }
}
/// <summary>
/// Int-keyed map of event entries. Four of these appear inside each SEachDayData.
/// </summary>
public class MapSevenDaysEvent : Dictionary<int, SSevenDaysEvent>
{
	public static void Write(Packet os, MapSevenDaysEvent v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SSevenDaysEvent> item in v)
		{
			os.WriteInt(item.Key);
			SSevenDaysEvent.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapSevenDaysEvent v)
	{
		v = new MapSevenDaysEvent();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			SSevenDaysEvent tpvalue;
			tpkey = ins.ReadInt();
			SSevenDaysEvent.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Per-day record holding four event maps of the same type.
/// </summary>
public class SEachDayData
{
        public int isLogin;
        public int dayID;
        public MapSevenDaysEvent special;
        public MapSevenDaysEvent daily;
        public MapSevenDaysEvent recharge;
        public MapSevenDaysEvent halfSell;
        /// <summary>
        /// Only isLogin and dayID are initialized. All four maps stay null until Read or the caller
        /// sets them.
        /// </summary>
        public SEachDayData(){
            isLogin  = 0;
            dayID  = 0;
            }
        public static void Write(Packet os, SEachDayData v)
        {
                os . WriteInt(v.isLogin);
                os . WriteInt(v.dayID);
                // The maps are written as special, daily, recharge, halfSell. Since all four share
                // one type, a reordering on just one side would decode without error but put
                // events under the wrong category.
                MapSevenDaysEvent . Write(os, v.special);
                MapSevenDaysEvent . Write(os, v.daily);
                MapSevenDaysEvent . Write(os, v.recharge);
                MapSevenDaysEvent . Write(os, v.halfSell);
        }

        public static void Read(Packet ins, out SEachDayData v)
        {
                v = new SEachDayData();
                v.isLogin = ins . ReadInt();
                v.dayID = ins . ReadInt();
                MapSevenDaysEvent . Read(ins, out v.special);
                MapSevenDaysEvent . Read(ins, out v.daily);
                MapSevenDaysEvent . Read(ins, out v.recharge);
                MapSevenDaysEvent . Read(ins, out v.halfSell);
        }
}
/// <summary>
/// Int-keyed map of day records. Each value carries its own four nested maps.
/// </summary>
public class MapEachDayData : Dictionary<int, SEachDayData>
{
	public static void Write(Packet os, MapEachDayData v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SEachDayData> item in v)
		{
			os.WriteInt(item.Key);
			SEachDayData.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapEachDayData v)
	{
		v = new MapEachDayData();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			SEachDayData tpvalue;
			tpkey = ins.ReadInt();
			SEachDayData.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Outermost seven-day record: a long start time, two ints and the day map that holds everything
/// nested below it.
/// </summary>
public class SSevenDaysData
{
        public long startTime;
        public int curDay;
        public int goldNum;
        public MapEachDayData eachDayMap;
        public SSevenDaysData(){
            startTime  = 0;
            curDay  = 0;
            goldNum  = 0;
            }
        public static void Write(Packet os, SSevenDaysData v)
        {
                os . WriteLong(v.startTime);
                os . WriteInt(v.curDay);
                os . WriteInt(v.goldNum);
                // eachDayMap is written last and has to be non-null, because its writer reads
                // Count.
                MapEachDayData . Write(os, v.eachDayMap);
        }

        public static void Read(Packet ins, out SSevenDaysData v)
        {
                v = new SSevenDaysData();
                v.startTime = ins . ReadLong();
                v.curDay = ins . ReadInt();
                v.goldNum = ins . ReadInt();
                MapEachDayData . Read(ins, out v.eachDayMap);
        }
}
/// <summary>
/// Activity reward entry. type is serialized through EActivityRecType's own Write/Read, and reward
/// through VecItemInfoSimple's.
/// </summary>
public class SActivityRewardData
{
        public int activityID;
        public EActivityRecType type;
        public int num;
        public VecItemInfoSimple reward;
        /// <summary>
        /// Only activityID and num are set here. type and reward remain null until assigned.
        /// </summary>
        public SActivityRewardData(){
            activityID  = 0;
            num  = 0;
            }
        public static void Write(Packet os, SActivityRewardData v)
        {
                os . WriteInt(v.activityID);
                EActivityRecType . Write(os, v.type);
                os . WriteInt(v.num);
                VecItemInfoSimple . Write(os, v.reward);
        }

        public static void Read(Packet ins, out SActivityRewardData v)
        {
                v = new SActivityRewardData();
                v.activityID = ins . ReadInt();
                EActivityRecType . Read(ins, out v.type);
                v.num = ins . ReadInt();
                VecItemInfoSimple . Read(ins, out v.reward);
        }
}
/// <summary>
/// Long-keyed map of reward entries with a count prefix.
/// </summary>
public class MapActivityRewardData : Dictionary<long, SActivityRewardData>
{
	public static void Write(Packet os, MapActivityRewardData v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, SActivityRewardData> item in v)
		{
			os.WriteLong(item.Key);
			SActivityRewardData.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapActivityRewardData v)
	{
		v = new MapActivityRewardData();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			long tpkey;
			SActivityRewardData tpvalue;
			tpkey = ins.ReadLong();
			SActivityRewardData.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Activity control record. title and content start as string.Empty, and both are overwritten by
/// Read.
/// </summary>
public class SActivityControlData
{
        public EActivityRecType type;
        public int uiType;
        public string title = string.Empty;
        public string content = string.Empty;
        public long beginTime;
        public long endTime;
        public int link;
        public SActivityControlData(){
            beginTime  = 0;
            endTime  = 0;
            }
        /// <summary>
        /// Order is type, uiType, the two strings, the two long times and then link. Read must
        /// follow it exactly.
        /// </summary>
        public static void Write(Packet os, SActivityControlData v)
        {
                EActivityRecType . Write(os, v.type);
                os . WriteInt(v.uiType);
                os . WriteString(v.title);
                os . WriteString(v.content);
                os . WriteLong(v.beginTime);
                os . WriteLong(v.endTime);
                os . WriteInt(v.link);
        }

        public static void Read(Packet ins, out SActivityControlData v)
        {
                v = new SActivityControlData();
                EActivityRecType . Read(ins, out v.type);
                v.uiType = ins . ReadInt();
                v.title = ins . ReadString();
                v.content = ins . ReadString();
                v.beginTime = ins . ReadLong();
                v.endTime = ins . ReadLong();
                v.link = ins . ReadInt();
        }
}
/// <summary>
/// Map keyed by EActivityRecType objects rather than ints. Each key goes through that type's
/// Write/Read, just as values do.
/// </summary>
public class MapActivityControlData : Dictionary<EActivityRecType, SActivityControlData>
{
	public static void Write(Packet os, MapActivityControlData v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<EActivityRecType, SActivityControlData> item in v)
		{
			EActivityRecType.Write(os, item.Key);
			SActivityControlData.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapActivityControlData v)
	{
		v = new MapActivityControlData();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			EActivityRecType tpkey;
			SActivityControlData tpvalue;
			// Each entry reads a fresh key object. Whether lookups, or the duplicate check in Add,
			// treat two reads of the same type as equal depends on how EActivityRecType defines
			// equality.
			EActivityRecType.Read(ins, out tpkey);
			SActivityControlData.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
/// <summary>
/// Event shop entry: four ints written and read in the order Id, Postion, BuyCount, GlobalBuyCount.
/// </summary>
public class EventShopItem
{
        public int Id;
        public int Postion;
        public int BuyCount;
        public int GlobalBuyCount;
        public EventShopItem(){
            }
        public static void Write(Packet os, EventShopItem v)
        {
                os . WriteInt(v.Id);
                os . WriteInt(v.Postion);
                os . WriteInt(v.BuyCount);
                os . WriteInt(v.GlobalBuyCount);
        }

        public static void Read(Packet ins, out EventShopItem v)
        {
                v = new EventShopItem();
                v.Id = ins . ReadInt();
                v.Postion = ins . ReadInt();
                v.BuyCount = ins . ReadInt();
                v.GlobalBuyCount = ins . ReadInt();
        }
}
/// <summary>
/// Int-keyed map of shop entries, written as a count and then key/body pairs.
/// </summary>
public class MapEventShop : Dictionary<int, EventShopItem>
{
	public static void Write(Packet os, MapEventShop v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, EventShopItem> item in v)
		{
			os.WriteInt(item.Key);
			EventShopItem.Write(os, item.Value);
		}
	}

	public static void Read(Packet ins, out MapEventShop v)
	{
		v = new MapEventShop();
		int max = ins.ReadInt();
		for (int i = 0; i < max; i++)
		{
			int tpkey;
			EventShopItem tpvalue;
			tpkey = ins.ReadInt();
			EventShopItem.Read(ins, out tpvalue);
			v.Add(tpkey, tpvalue);
		}
	}
}
