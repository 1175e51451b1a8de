using System.Collections.Generic;

/// <summary>
/// The name parts of names.Sheet1, which DataManager hands over whole. After the three header lines
/// each line holds a first part in column 0 and a last part in column 1; either may be empty.
/// </summary>
public class RandomNameData
{
    private List<string> m_FirstNames = new List<string>();
    private List<string> m_LastNames = new List<string>();

    public RandomNameData(string[] lines)
    {
        if (lines == null)
        {
            return;
        }
        for (int i = 3; i < lines.Length; ++i)
        {
            string[] parts = lines[i].Split('\t');
            if (parts[0].Length > 0)
            {
                m_FirstNames.Add(parts[0]);
            }
            if (parts.Length > 1 && parts[1].Length > 0)
            {
                m_LastNames.Add(parts[1]);
            }
        }
    }

    /// <summary>
    /// A random first part followed by a random last part; an empty string when the table has none.
    /// </summary>
    public string RandomNewName()
    {
        string name = string.Empty;
        if (m_FirstNames.Count > 0)
        {
            name += m_FirstNames[UnityEngine.Random.Range(0, m_FirstNames.Count)];
        }
        if (m_LastNames.Count > 0)
        {
            name += m_LastNames[UnityEngine.Random.Range(0, m_LastNames.Count)];
        }
        return name;
    }
}
