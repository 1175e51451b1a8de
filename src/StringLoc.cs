/// <summary>
/// Localised text by key from the game's text table (DataManager.Localization). A key the table
/// lacks comes back as the key itself.
/// </summary>
public static class StringLoc
{
    public static string Loc(string key)
    {
        string text;
        if (key != null && DataManager.Instance.Localization.TryGetValue(key, out text))
            return text;
        return key;
    }
}
