/// <summary>
/// Bundles a battle report, a replay file name and an int-to-int change map. Write emits the nested
/// report first, so Read must parse the whole SBattlefieldReport before it reaches the string.
/// </summary>
public class SBattlefieldReplyInfo
{
    public SBattlefieldReport report;

    public string replayFile = string.Empty;

    public mapIntInt battleChangeMap;

    public SBattlefieldReplyInfo()
    {
        report = new SBattlefieldReport();
        battleChangeMap = new mapIntInt();
    }

    public static void Write(Packet os, SBattlefieldReplyInfo v)
    {
        SBattlefieldReport.Write(os, v.report);
        os.WriteString(v.replayFile);
        mapIntInt.Write(os, v.battleChangeMap);
    }

    public static void Read(Packet ins, out SBattlefieldReplyInfo v)
    {
        v = new SBattlefieldReplyInfo();
        SBattlefieldReport.Read(ins, out v.report);
        v.replayFile = ins.ReadString();
        mapIntInt.Read(ins, out v.battleChangeMap);
    }
}
