/// <summary>
/// Holds one int result code and carries it through a Packet as a single int, with Get and Set to
/// read and change it.
/// </summary>
public class EFlipCardResult
{
    private int _value;

    /// <summary>
    /// A new instance holds 0 until Set or Read assigns a value.
    /// </summary>
    public EFlipCardResult()
    {
    }

    public EFlipCardResult(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EFlipCardResult v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EFlipCardResult v)
    {
        v = new EFlipCardResult();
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
    /// Returns the code as decimal text.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
