/// <summary>
/// Wraps one int shop action code that Write and Read carry as a single int. The three constants
/// are its known values.
/// </summary>
public class BossShopType
{
	public const int eBossShopType_Request = (0);
	public const int eBossShopType_BuyItem = (1);
	public const int eBossShopType_Refresh = (2);
	// The actions as values, under the names the shop panels use; shared instances, never Set.
	public static readonly BossShopType 查看 = new BossShopType(eBossShopType_Request);
	public static readonly BossShopType PVP = new BossShopType(eBossShopType_BuyItem);
	public static readonly BossShopType 刷新 = new BossShopType(eBossShopType_Refresh);
	private int _value;
	/// <summary>
	/// A new instance starts at the request code, 0.
	/// </summary>
	public BossShopType()
	{
		_value = eBossShopType_Request;
	}
	public BossShopType( int v)
	{
		_value = v;
	}
	public static void Write(Packet ins,BossShopType v)
	{
		ins.WriteInt( v._value );
	}
	public static void Read(Packet os, out BossShopType v)
	{
		// Read keeps whatever int arrives, so a code outside the three constants passes through
		// unchanged.
		v = new BossShopType();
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
		// Returns the raw number, e.g. "2" for the refresh code, not a name.
		return ( _value ).ToString();
	}
}
