// Stand-in for the UI toolkit's input field that keeps its text in PlayerPrefs.
using UnityEngine;

public class NGUIInputSaved : NGUIInput
{
    // The prefab names the PlayerPrefs key; here it is the object's name.
    string Key
    {
        get { return gameObject.name; }
    }

    void Start()
    {
        if (PlayerPrefs.HasKey(Key))
            text = PlayerPrefs.GetString(Key);
    }

    public void Save()
    {
        PlayerPrefs.SetString(Key, text);
    }
}
