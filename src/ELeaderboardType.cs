/// <summary>
/// Leaderboard mode code sent as an int. The default is Top (0). Values are not range-checked.
/// </summary>
public class ELeaderboardType
{
	public const int eLeaderboardType_Top = (0);
	public const int eLeaderboardType_Near = (1);
	// Other names callers use for the same codes.
	public const int ELeaderboardType_Top = eLeaderboardType_Top;
	public const int Top = eLeaderboardType_Top;
	public const int ELeaderboardType_PlayerRanking = eLeaderboardType_Near;
	public const int MyRank = eLeaderboardType_Near;
	/// <summary>
	/// The top rows of a guild boss board, passed as a value; a shared instance, so it must not be Set.
	/// </summary>
	public static readonly ELeaderboardType eLeaderboardType_Guild = new ELeaderboardType(eLeaderboardType_Top);
	private int _value;
	public ELeaderboardType()
	{
		_value = eLeaderboardType_Top;
	}
	public ELeaderboardType( int v)
	{
		_value = v;
	}
	public static void Write(Packet ins,ELeaderboardType v)
	{
		ins.WriteInt( v._value );
	}
	public static void Read(Packet os, out ELeaderboardType v)
	{
		v = new ELeaderboardType();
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
