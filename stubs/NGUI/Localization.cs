// Stand-in for the UI toolkit's localisation singleton: which language is current (DataManager reads the text itself).
public class Localization
{
    static readonly Localization s_Instance = new Localization();

    public static Localization instance
    {
        get { return s_Instance; }
    }

    public string currentLanguage;
}
