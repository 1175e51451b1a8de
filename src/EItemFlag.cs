/// <summary>
/// Wraps an int item flag that is written and read as one int. A new instance holds 0, which
/// matches neither named constant.
/// </summary>
public class EItemFlag
{
	public const int eItemFlag_Expedition = (1);
	public const int eItemFlag_MieHole = (2);
	private int _value;
	public EItemFlag()
	{
		_value = 0;
	}
	public EItemFlag( int v)
	{
		_value = v;
	}
	public static void Write(Packet ins,EItemFlag v)
	{
		ins.WriteInt( v._value );
	}
	public static void Read(Packet os, out EItemFlag v)
	{
		v = new EItemFlag();
		// Any int read is kept as it is.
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
