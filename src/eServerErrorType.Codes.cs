/// <summary>
/// Result codes under another name; the values are those of EServerErrorType.
/// </summary>
public enum eServerErrorType
{
    e_Error_NONE = EServerErrorType.eSuccess,
}
