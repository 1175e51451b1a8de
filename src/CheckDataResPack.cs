/// <summary>
/// Version of the data and resource pack this client carries; the login service refuses other
/// versions ("INVALID_VERSION").
/// </summary>
public static class CheckDataResPack
{
    public const int VERSION_CODE = 1;
}
