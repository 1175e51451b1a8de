/// <summary>
/// Pairs a long ID with an account string and serializes them in that order, long first, so Read
/// and Write must stay aligned.
/// </summary>
public class SAccountInfo
{
    public long ID;

    public string account = string.Empty;

    public SAccountInfo()
    {
    }

    public static void Write(Packet os, SAccountInfo v)
    {
        os.WriteLong(v.ID);
        os.WriteString(v.account);
    }

    public static void Read(Packet ins, out SAccountInfo v)
    {
        v = new SAccountInfo();
        v.ID = ins.ReadLong();
        v.account = ins.ReadString();
    }
}
