/// <summary>
/// Battle kinds stored in PlayerInfomation.GameType; the values are those of EGameType.
/// </summary>
public enum EBattleType
{
    BattleType_SecretArea = EGameType.eGameType_LostIsland,
}
