/// <summary>
/// Localised text of a server error code: the text table's entry named like the code's constant
/// (for example "eGS_LessMoney_Gold").
/// </summary>
public static class EServerErrorTypeLoc
{
    public static string GetLocalizedString(this EServerErrorType error)
    {
        return StringLoc.Loc(error.GetString());
    }
}
