/// <summary>
/// One player action in an online war, relayed by the server to both sides at a frame.
/// ActionParam is the acting agent's id for ActionType_Skill.
/// </summary>
public class OnlineWar_ActionData
{
    public int ActionType;

    public int ActionParam;

    public static void Write(Packet os, OnlineWar_ActionData v)
    {
        os.WriteInt(v.ActionType);
        os.WriteInt(v.ActionParam);
    }

    public static void Read(Packet ins, out OnlineWar_ActionData v)
    {
        v = new OnlineWar_ActionData();
        v.ActionType = ins.ReadInt();
        v.ActionParam = ins.ReadInt();
    }
}
