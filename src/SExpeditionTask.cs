/// <summary>
/// Describes one expedition task by its int UUID, task ID, long timeout, slot list, friend account
/// and friend card, serialized in that order.
/// </summary>
public class SExpeditionTask
{
    public int taskUUID;

    public int taskID;

    public long timeout;

    public vectorInt slotVec;

    public string friendAccount = string.Empty;

    public SItemInfo friendCard;

    public SExpeditionTask()
    {
        slotVec = new vectorInt();
        // The constructor allocates friendCard, so a new task with an empty friendAccount still
        // has a card object for Write to emit.
        friendCard = new SItemInfo();
    }

    public static void Write(Packet os, SExpeditionTask v)
    {
        os.WriteInt(v.taskUUID);
        os.WriteInt(v.taskID);
        os.WriteLong(v.timeout);
        vectorInt.Write(os, v.slotVec);
        os.WriteString(v.friendAccount);
        SItemInfo.Write(os, v.friendCard);
    }

    public static void Read(Packet ins, out SExpeditionTask v)
    {
        v = new SExpeditionTask();
        v.taskUUID = ins.ReadInt();
        v.taskID = ins.ReadInt();
        v.timeout = ins.ReadLong();
        vectorInt.Read(ins, out v.slotVec);
        v.friendAccount = ins.ReadString();
        SItemInfo.Read(ins, out v.friendCard);
    }
}
