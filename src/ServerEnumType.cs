/// <summary>
/// Codes the client builds itself: two EServerErrorType codes for its own shortage popups, and the
/// mail type of the guild boss ranking mail (MailData key), whose text takes map, rank and
/// dedication.
/// </summary>
public enum ServerEnumType
{
    noEnoughCoin = EServerErrorType.eGS_LessMoney_Coin,
    noEnoughGold = EServerErrorType.eGS_LessMoney_Gold,
    noPlayerInGuildBossBattle = 51,
}
