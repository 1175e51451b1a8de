/// <summary>
/// Bits of SBattlefieldReport.flag.
/// </summary>
public static class BattlefieldReportFlag
{
    public const int Read = 2;
}
