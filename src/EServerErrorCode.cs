/// <summary>
/// Result codes under another name; the values are those of EServerErrorType.
/// </summary>
public enum EServerErrorCode
{
    NET_ERROR_SUCCESS = EServerErrorType.eSuccess,
}
