/*
 * Binary wire types that carry data through Packet. Each class pairs a static Write with a static
 * Read, and these must handle the same fields in the same order and width, or every later field in
 * the stream is misread. Collections first write an int element count, then the elements; maps
 * write each key and then its value. Nested types delegate to their own Write and Read. Read
 * always allocates a new object through its out parameter.
 */
using System.Collections.Generic;

public class SVipFunctionMonthCard
{
    public int vipLevel;
    public int coin;
    public int pvp;
    public int raidBoss;
    public int lostIsland;
    
   public SVipFunctionMonthCard()
   {
   }

   /// <summary>
   /// Five ints in a fixed order. Read below consumes them in exactly this order.
   /// </summary>
   public static void Write(Packet os, SVipFunctionMonthCard v)
   {
       os.WriteInt(v.vipLevel);
       os.WriteInt(v.coin);
       os.WriteInt(v.pvp);
       os.WriteInt(v.raidBoss);
       os.WriteInt(v.lostIsland);
   }

   public static void Read(Packet ins, out SVipFunctionMonthCard v)
   {
       v = new SVipFunctionMonthCard();
       v.vipLevel = ins.ReadInt();
       v.coin = ins.ReadInt();
       v.pvp = ins.ReadInt();
       v.raidBoss = ins.ReadInt();
       v.lostIsland = ins.ReadInt();
   }
}

/// <summary>
/// Int-keyed map of the VIP records. Each entry is its int key followed by the five-int record.
/// </summary>
public class MapVipFunctionMonthCard : Dictionary<int, SVipFunctionMonthCard>
{
    public MapVipFunctionMonthCard()
    {
    }

     public static void Write(Packet os, MapVipFunctionMonthCard v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<int, SVipFunctionMonthCard> pair in v)
        {
            os.WriteInt(pair.Key);
            SVipFunctionMonthCard.Write(os, pair.Value);
        }
    }

     public static void Read(Packet ins, out MapVipFunctionMonthCard v)
    {
        v = new MapVipFunctionMonthCard();
        // A count of zero or less leaves the loop unrun, so the result is an empty map.
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            int key = ins.ReadInt();
            SVipFunctionMonthCard value;
            SVipFunctionMonthCard.Read(ins, out value);
            // Dictionary.Add throws if the stream holds the same key twice.
            v.Add(key, value);
        }
    }
}

public class GuildShopWillSaveItem
{
     public int ItemId;
    public int Count;
   public GuildShopWillSaveItem()
   {
   }

   public static void Write(Packet os, GuildShopWillSaveItem v)
   {
        os.WriteInt(v.ItemId);
        os.WriteInt(v.Count);
   }

   public static void Read(Packet ins, out GuildShopWillSaveItem v)
   {
       v = new GuildShopWillSaveItem();
        v.ItemId = ins.ReadInt();
        v.Count = ins.ReadInt();
   }
   
}

/// <summary>
/// Backed by an untyped ArrayList. Write casts each element to GuildShopWillSaveItem, so it throws
/// InvalidCastException if another type is present.
/// </summary>
public class vecGuildShopWillSaveItem : System.Collections.ArrayList
{
    public vecGuildShopWillSaveItem()
    {
    }

     public static void Write(Packet os, vecGuildShopWillSaveItem v)
    {
        os.WriteInt(v.Count);
        foreach(GuildShopWillSaveItem one in v)
        {
            GuildShopWillSaveItem.Write(os, one);
        }
    }

     public static void Read(Packet ins, out vecGuildShopWillSaveItem v)
    {
        v = new vecGuildShopWillSaveItem();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            GuildShopWillSaveItem one;
            GuildShopWillSaveItem.Read(ins, out one);
            v.Add(one);
        }
    }
}

/// <summary>
/// Wraps a plain int. The constants are the known values, and the stored value is not checked
/// against them.
/// </summary>
public class ETowerType
{
    public const int  eTowerInvalid = -1;
    public const int  eTowerBattle = 0;
    public const int  eTowerSupply = 1;
    public const int  eTowerTreasure = 2;
    
    private int _value;
    public ETowerType()
    {
        // A default-constructed instance holds eTowerInvalid, -1. Read uses this constructor and
        // then overwrites the value with the one from the stream.
        _value = eTowerInvalid;
    }
    public ETowerType(int v)
    {
        _value = v;
    }

    
   /// <summary>
   /// Only the int is serialised, so any int value survives a round trip.
   /// </summary>
   public static void Write(Packet ins, ETowerType v)
   {
       ins.WriteInt(v._value);
   }

   public static void Read(Packet os, out ETowerType v)
   {
       v = new ETowerType();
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

   /// <summary>
   /// Returns the numeric value as text, for example "2", not a constant name.
   /// </summary>
   public string GetString()
   {
       return _value.ToString();
   }
}

public class TowerForever
{
      public int ID;
      public ETowerType towerType;

    public TowerForever()
    {
 
    }

   public static void Write(Packet os, TowerForever v)
   {
       os.WriteInt(v.ID);
       ETowerType.Write(os, v.towerType);
   }

   public static void Read(Packet ins, out TowerForever v)
   {
       v = new TowerForever();
        v.ID = ins.ReadInt();
        // Reads straight into the field, so the tower type follows ID in the stream, matching
        // Write.
        ETowerType.Read(ins, out v.towerType);
   }
}

/// <summary>
/// The ArrayList vectors below share one layout: an int count, then fixed-width or string elements.
/// The foreach cast means every element must be boxed as the exact declared type; a boxed int in
/// vectorInt64 fails to unbox as long.
/// </summary>
public class vectorInt : System.Collections.ArrayList
{
    public vectorInt()
    {
    }

    public static void Write(Packet os, vectorInt v)
    {
        os.WriteInt(v.Count);
        foreach(int one in v)
        {
            os.WriteInt(one);
        }
    }

     public static void Read(Packet ins, out vectorInt v)
    {
        v = new vectorInt();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            int one;
            one = ins.ReadInt();
            v.Add(one);
        }
    }
}

public class vectorShort : System.Collections.ArrayList
{
    public vectorShort()
    {
    }

    public static void Write(Packet os, vectorShort v)
    {
        os.WriteInt(v.Count);
        foreach(short one in v)
        {
            // The count is still written as an int, and only the elements use the short width.
            os.WriteShort(one);
        }
    }

     public static void Read(Packet ins, out vectorShort v)
    {
        v = new vectorShort();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            short one;
            one = ins.ReadShort();
            v.Add(one);
        }
    }
}

public class vectorInt64 : System.Collections.ArrayList
{
    public vectorInt64()
    {
    }

    public static void Write(Packet os, vectorInt64 v)
    {
        os.WriteInt(v.Count);
        foreach(long one in v)
        {
            os.WriteLong(one);
        }
    }

     public static void Read(Packet ins, out vectorInt64 v)
    {
        v = new vectorInt64();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            long one;
            one = ins.ReadLong();
            v.Add(one);
        }
    }
}

/// <summary>
/// Elements are written through WriteUint64 and read back through ReadUint64.
/// </summary>
public class vectorUint64 : System.Collections.ArrayList
{
    public vectorUint64()
    {
    }

    public static void Write(Packet os, vectorUint64 v)
    {
        os.WriteInt(v.Count);
        foreach(ulong one in v)
        {
            os.WriteUint64(one);
        }
    }

     public static void Read(Packet ins, out vectorUint64 v)
    {
        v = new vectorUint64();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            ulong one;
            one = ins.ReadUint64();
            v.Add(one);
        }
    }
}

/// <summary>
/// Each string goes through WriteString and ReadString, so the string's length encoding belongs to
/// Packet.
/// </summary>
public class vectorString : System.Collections.ArrayList
{
    public vectorString()
    {
    }

    public static void Write(Packet os, vectorString v)
    {
        os.WriteInt(v.Count);
        foreach(string one in v)
        {
            os.WriteString(one);
        }
    }

     public static void Read(Packet ins, out vectorString v)
    {
        v = new vectorString();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            string one;
            one = ins.ReadString();
            v.Add(one);
        }
    }
}

public class vectorFloat : System.Collections.ArrayList
{
    public vectorFloat()
    {
    }

    public static void Write(Packet os, vectorFloat v)
    {
        os.WriteInt(v.Count);
        foreach(float one in v)
        {
            os.WriteFloat(one);
        }
    }

     public static void Read(Packet ins, out vectorFloat v)
    {
        v = new vectorFloat();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            float one;
            one = ins.ReadFloat();
            v.Add(one);
        }
    }
}

/// <summary>
/// The maps from here on follow the same count, key, value layout, with key and value widths fixed
/// by each type.
/// </summary>
public class mapIntInt : Dictionary<int, int>
{
    public mapIntInt()
    {
    }

     public static void Write(Packet os, mapIntInt v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<int, int> pair in v)
        {
            os.WriteInt(pair.Key);
            os.WriteInt(pair.Value);
        }
    }

     public static void Read(Packet ins, out mapIntInt v)
    {
        v = new mapIntInt();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            int key = ins.ReadInt();
            int value;
            value = ins.ReadInt();
            v.Add(key, value);
        }
    }
}

public class mapIntFloat : Dictionary<int, float>
{
    public mapIntFloat()
    {
    }

     public static void Write(Packet os, mapIntFloat v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<int, float> pair in v)
        {
            os.WriteInt(pair.Key);
            os.WriteFloat(pair.Value);
        }
    }

     public static void Read(Packet ins, out mapIntFloat v)
    {
        v = new mapIntFloat();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            int key = ins.ReadInt();
            float value;
            value = ins.ReadFloat();
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Keys and values are both strings. A repeated key in the stream makes Read throw.
/// </summary>
public class mapStringString : Dictionary<string, string>
{
    public mapStringString()
    {
    }

     public static void Write(Packet os, mapStringString v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<string, string> pair in v)
        {
            os.WriteString(pair.Key);
            os.WriteString(pair.Value);
        }
    }

     public static void Read(Packet ins, out mapStringString v)
    {
        v = new mapStringString();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            string key = ins.ReadString();
            string value;
            value = ins.ReadString();
            v.Add(key, value);
        }
    }
}

public class mapStringInt64 : Dictionary<string, long>
{
    public mapStringInt64()
    {
    }

     public static void Write(Packet os, mapStringInt64 v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<string, long> pair in v)
        {
            os.WriteString(pair.Key);
            os.WriteLong(pair.Value);
        }
    }

     public static void Read(Packet ins, out mapStringInt64 v)
    {
        v = new mapStringInt64();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            string key = ins.ReadString();
            long value;
            value = ins.ReadLong();
            v.Add(key, value);
        }
    }
}

public class SMsgRecordItem
{
    public long time;
    public Packet msg;

    public SMsgRecordItem()
    {
    }

    public static void Write(Packet os, SMsgRecordItem v)
    {
        os.WriteLong(v.time);
        // The time is written as a long, followed by an embedded Packet. Write and Read must keep
        // this order.
        os.WritePacket(v.msg);
    }

    public static void Read(Packet ins, out SMsgRecordItem v)
    {
        v = new SMsgRecordItem();
        v.time = ins.ReadLong();
        v.msg = ins.ReadPacket();
    }
}

/// <summary>
/// A count-prefixed list of time and packet records, each handled by SMsgRecordItem.
/// </summary>
public class vectorMsgRecord : System.Collections.ArrayList
{
    public vectorMsgRecord()
    {
    }

    public static void Write(Packet os, vectorMsgRecord v)
    {
        os.WriteInt(v.Count);
        foreach(SMsgRecordItem one in v)
        {
            SMsgRecordItem.Write(os, one);
        }
    }

     public static void Read(Packet ins, out vectorMsgRecord v)
    {
        v = new vectorMsgRecord();
        int sizeOfArrayList = ins.ReadInt();
        for(int i = 0; i < sizeOfArrayList; ++i)
        {
            SMsgRecordItem one;
            SMsgRecordItem.Read(ins, out one);
            v.Add(one);
        }
    }
}

public class mapInt64Int : Dictionary<long, int>
{
    public mapInt64Int()
    {
    }

     public static void Write(Packet os, mapInt64Int v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<long, int> pair in v)
        {
            os.WriteLong(pair.Key);
            os.WriteInt(pair.Value);
        }
    }

     public static void Read(Packet ins, out mapInt64Int v)
    {
        v = new mapInt64Int();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            long key = ins.ReadLong();
            int value;
            value = ins.ReadInt();
            v.Add(key, value);
        }
    }
}

public class mapInt64Int64 : Dictionary<long, long>
{
    public mapInt64Int64()
    {
    }

     public static void Write(Packet os, mapInt64Int64 v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<long, long> pair in v)
        {
            os.WriteLong(pair.Key);
            os.WriteLong(pair.Value);
        }
    }

     public static void Read(Packet ins, out mapInt64Int64 v)
    {
        v = new mapInt64Int64();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            long key = ins.ReadLong();
            long value;
            value = ins.ReadLong();
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Each value is itself a count-prefixed vectorInt, so one entry is an int key, an int count and
/// that many ints.
/// </summary>
public class StarRewardMap : Dictionary<int, vectorInt>
{
    public StarRewardMap()
    {
    }

     public static void Write(Packet os, StarRewardMap v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<int, vectorInt> pair in v)
        {
            os.WriteInt(pair.Key);
            vectorInt.Write(os, pair.Value);
        }
    }

     public static void Read(Packet ins, out StarRewardMap v)
    {
        v = new StarRewardMap();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            int key = ins.ReadInt();
            vectorInt value;
            vectorInt.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// A two-level map: each int key is followed by a complete mapIntInt with its own count.
/// </summary>
public class mapitemInfoSimple : Dictionary<int, mapIntInt>
{
    public mapitemInfoSimple()
    {
    }

     public static void Write(Packet os, mapitemInfoSimple v)
    {
        os.WriteInt(v.Count);
        foreach(KeyValuePair<int, mapIntInt> pair in v)
        {
            os.WriteInt(pair.Key);
            mapIntInt.Write(os, pair.Value);
        }
    }

     public static void Read(Packet ins, out mapitemInfoSimple v)
    {
        v = new mapitemInfoSimple();
        int sizeOfMap = ins.ReadInt();
        for(int i = 0; i < sizeOfMap; ++i)
        {
            int key = ins.ReadInt();
            mapIntInt value;
            mapIntInt.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
