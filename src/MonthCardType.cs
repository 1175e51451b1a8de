/// <summary>
/// E_MonthCardType codes as compared with PlayerInfomation.GoldMonthCardType.Get().
/// </summary>
public static class MonthCardType
{
    public const int None = 0;
    public const int Middle = 1;
    public const int Forever = 2;
}
