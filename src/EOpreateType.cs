/// <summary>
/// Change kind of a pushed record. The OP_ and EOPT_DATA_ names are two spellings of the same codes.
/// </summary>
public class EOpreateType
{
    public const int OP_ADD = 1;

    public const int OP_UPDATE = 2;

    public const int OP_REMOVE = 3;

    public const int EOPT_DATA_ADD = 1;

    public const int EOPT_DATA_MODIFY = 2;

    public const int EOPT_DATA_OUT = 3;

    private int _value;

    public EOpreateType()
    {
    }

    public EOpreateType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EOpreateType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EOpreateType v)
    {
        v = new EOpreateType();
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
