/// <summary>
/// Currency codes for GameEnum.GetMoneyType. A mine search costs coins.
/// </summary>
public enum EMoneyType
{
    MT_RMB = GameEnum.MoneyType_Coin,
}
