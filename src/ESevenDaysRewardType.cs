/// <summary>
/// Reward kinds sent in an ESevenDaysBaseType with GetSevenDaysRewardReq.
/// </summary>
public static class ESevenDaysRewardType
{
    public const int DailyReward = ESevenDaysBaseType.eSevenDaysBaseType_Login;
    public const int RechangeReward = ESevenDaysBaseType.eSevenDaysBaseType_Recharge;
    public const int SpecialReward = ESevenDaysBaseType.eSevenDaysBaseType_Special;
    public const int HalfPrice = ESevenDaysBaseType.eSevenDaysBaseType_HalfSell;
}
