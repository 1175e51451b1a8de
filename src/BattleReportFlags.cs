/// <summary>
/// Bits of SBattlefieldReport.flag.
/// </summary>
public enum BattleReportFlags
{
    hasRead = 2,
}
