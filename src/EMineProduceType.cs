/// <summary>
/// What a mine produces; CardTool.InItIcon names the codes.
/// </summary>
public class EMineProduceType
{
    private int _value;

    /// <summary>
    /// Starts at 0 until Set, the int constructor or Read assigns a code.
    /// </summary>
    public EMineProduceType()
    {
    }

    public EMineProduceType(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Puts the code on the Packet as one int, the only thing Read takes back.
    /// </summary>
    public static void Write(Packet os, EMineProduceType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EMineProduceType v)
    {
        v = new EMineProduceType();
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
    /// Returns the code as decimal digits, not the name CardTool.InItIcon gives it.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
