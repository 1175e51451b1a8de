/// <summary>
/// Zero-based level of a mine.
/// </summary>
public class EMineLevel
{
    private int _value;

    /// <summary>
    /// Leaves the value at 0 until Set, the int constructor or Read assigns one.
    /// </summary>
    public EMineLevel()
    {
    }

    public EMineLevel(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Sends the level as a single int; Read takes it back the same way.
    /// </summary>
    public static void Write(Packet os, EMineLevel v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EMineLevel v)
    {
        v = new EMineLevel();
        v._value = ins.ReadInt();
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
    /// Returns digits, for example "0" for a new instance.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
