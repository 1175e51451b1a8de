/// <summary>
/// Wraps one int and passes it through a Packet unchanged. Get and Set access it directly, and
/// GetString formats it with int.ToString, so a default instance holds 0 and returns "0".
/// </summary>
public class mineOperateType
{
    private int _value;

    public mineOperateType()
    {
    }

    public mineOperateType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, mineOperateType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out mineOperateType v)
    {
        v = new mineOperateType();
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

    public string GetString()
    {
        return _value.ToString();
    }
}
