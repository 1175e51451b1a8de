// Stand-in for the UI toolkit's input field that keeps its text in PlayerPrefs.
using UnityEngine;

public class NGUIInputSaved : NGUIInput
{
    // The prefab names the PlayerPrefs key; here it is the object's name.
    string Key
    {
        get { return gameObject.name; }
    }

    bool m_Loaded;

    /// <summary>Holds its saved text from the first time it is read or shown, whether or not its panel was ever shown.</summary>
    public override string text
    {
        get { Load(); return base.text; }
        set { m_Loaded = true; base.text = value; }
    }

    void Start()
    {
        Load();
    }

    void Load()
    {
        if (m_Loaded)
            return;
        m_Loaded = true;
        if (PlayerPrefs.HasKey(Key))
            base.text = PlayerPrefs.GetString(Key);
    }

    public void Save()
    {
        PlayerPrefs.SetString(Key, text);
    }
}
