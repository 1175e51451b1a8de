/// <summary>
/// Describes one mail for packet transfer: a long id, then the type, state and reason values, each
/// encoded by its own Write and Read, then the sender's int ID, four strings and an item list. Read
/// mirrors Write field for field, so reordering either side shifts every later field. The
/// constructor creates the three enum-like values and the item list, so a new mail can be written
/// before anything is assigned; the strings start empty, not null.
/// </summary>
public class SMailInfo
{
    public long id;

    public EMailType type;

    public EMailState state;

    public EMailReason reason;

    public int senderID;

    public string senderName = string.Empty;

    public string recvName = string.Empty;

    public string title = string.Empty;

    public string content = string.Empty;

    public vectorItemInfos itemVec;

    public SMailInfo()
    {
        type = new EMailType();
        state = new EMailState();
        reason = new EMailReason();
        itemVec = new vectorItemInfos();
    }

    public static void Write(Packet os, SMailInfo v)
    {
        os.WriteLong(v.id);
        EMailType.Write(os, v.type);
        EMailState.Write(os, v.state);
        EMailReason.Write(os, v.reason);
        os.WriteInt(v.senderID);
        os.WriteString(v.senderName);
        os.WriteString(v.recvName);
        os.WriteString(v.title);
        os.WriteString(v.content);
        vectorItemInfos.Write(os, v.itemVec);
    }

    public static void Read(Packet ins, out SMailInfo v)
    {
        v = new SMailInfo();
        v.id = ins.ReadLong();
        EMailType.Read(ins, out v.type);
        EMailState.Read(ins, out v.state);
        EMailReason.Read(ins, out v.reason);
        v.senderID = ins.ReadInt();
        v.senderName = ins.ReadString();
        v.recvName = ins.ReadString();
        v.title = ins.ReadString();
        v.content = ins.ReadString();
        vectorItemInfos.Read(ins, out v.itemVec);
    }
}
