/// <summary>
/// Result codes under another name, compared with EServerErrorType.Get(); the values are those of
/// EServerErrorType.
/// </summary>
public static class EServerErrorTypeDef
{
    public const int seNone = EServerErrorType.eSuccess;
    public const int seInsufficientMoney = EServerErrorType.eGS_LessMoney_Coin;
    public const int seMaterialWrong = EServerErrorType.eItemError_WrongMaterial;
    public const int seInsufficientMaterial = EServerErrorType.eItemError_LevelupEquip_LessMaterial;
}
