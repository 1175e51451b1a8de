/// <summary>
/// One mine. isMineValild is 1 while the mine is still worked and 0 once it is spent; the last
/// entry of allOwnerList is the owner who took it last.
/// </summary>
public class MineHoleSimpleInfo
{
    public long mineID;

    public int mineNumber;

    public EMineHoleType mineType;

    public EMineLevel mineLevel;

    public EMineProduceType mineProduceType;

    public int mineProduceSpeed;

    /// <summary>
    /// Stored as a long; MineInvitationItem02 turns it into display text every frame through
    /// PlayerInfoDataTool.LeftTime03_Hour, and nothing in this class changes it.
    /// </summary>
    public long mineLeftTime;

    public int isMineValild;

    public string mineOwner = string.Empty;

    public string mineOwnerNick = string.Empty;

    public vectorString allOwnerList;

    public SDefCardArrayInfo cardinfo;

    public string assistantNick = string.Empty;

    public SDefCardArrayInfo assistantCardInfo;

    public mapIntInt currentCanGetResources;

    public mapIntInt buflist;

    /// <summary>
    /// Every nested object is created here, so a fresh instance passed straight to Write never
    /// hands a null field to the nested Write calls.
    /// </summary>
    public MineHoleSimpleInfo()
    {
        mineType = new EMineHoleType();
        mineLevel = new EMineLevel();
        mineProduceType = new EMineProduceType();
        allOwnerList = new vectorString();
        cardinfo = new SDefCardArrayInfo();
        assistantCardInfo = new SDefCardArrayInfo();
        currentCanGetResources = new mapIntInt();
        buflist = new mapIntInt();
    }

    /// <summary>
    /// Field order is the wire format: mineID, mineNumber, the three enum types, speed, left time,
    /// the validity int, owner and owner nick, the owner list, the owner's cards, assistant nick
    /// and cards, then the two int-to-int maps with currentCanGetResources first. Read must keep
    /// exactly this order, or every later field is read from the wrong bytes.
    /// </summary>
    public static void Write(Packet os, MineHoleSimpleInfo v)
    {
        os.WriteLong(v.mineID);
        os.WriteInt(v.mineNumber);
        EMineHoleType.Write(os, v.mineType);
        EMineLevel.Write(os, v.mineLevel);
        EMineProduceType.Write(os, v.mineProduceType);
        os.WriteInt(v.mineProduceSpeed);
        os.WriteLong(v.mineLeftTime);
        os.WriteInt(v.isMineValild);
        os.WriteString(v.mineOwner);
        os.WriteString(v.mineOwnerNick);
        vectorString.Write(os, v.allOwnerList);
        SDefCardArrayInfo.Write(os, v.cardinfo);
        os.WriteString(v.assistantNick);
        SDefCardArrayInfo.Write(os, v.assistantCardInfo);
        mapIntInt.Write(os, v.currentCanGetResources);
        mapIntInt.Write(os, v.buflist);
    }

    /// <summary>
    /// Starts from a new instance and overwrites each constructor default with what the packet
    /// holds; a packet that ends early makes Packet throw IndexOutOfRangeException partway through.
    /// </summary>
    public static void Read(Packet ins, out MineHoleSimpleInfo v)
    {
        v = new MineHoleSimpleInfo();
        v.mineID = ins.ReadLong();
        v.mineNumber = ins.ReadInt();
        EMineHoleType.Read(ins, out v.mineType);
        EMineLevel.Read(ins, out v.mineLevel);
        EMineProduceType.Read(ins, out v.mineProduceType);
        v.mineProduceSpeed = ins.ReadInt();
        v.mineLeftTime = ins.ReadLong();
        v.isMineValild = ins.ReadInt();
        v.mineOwner = ins.ReadString();
        v.mineOwnerNick = ins.ReadString();
        vectorString.Read(ins, out v.allOwnerList);
        SDefCardArrayInfo.Read(ins, out v.cardinfo);
        v.assistantNick = ins.ReadString();
        SDefCardArrayInfo.Read(ins, out v.assistantCardInfo);
        mapIntInt.Read(ins, out v.currentCanGetResources);
        mapIntInt.Read(ins, out v.buflist);
    }
}
