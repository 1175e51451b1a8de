// Stand-in for the UI toolkit's text reader: reads "key = value" lines into a dictionary.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class ByteReader
{
    readonly StringReader m_Reader;

    public ByteReader(byte[] bytes)
    {
        string text = bytes != null ? Encoding.UTF8.GetString(bytes) : string.Empty;
        // A UTF-8 byte order mark is not part of the first key.
        m_Reader = new StringReader(text.TrimStart('\uFEFF'));
    }

    public ByteReader(TextAsset asset) : this(asset != null ? asset.bytes : null)
    {
    }

    /// <summary>
    /// One "key = value" per line; blank lines, lines without '=' and "//" comments are skipped.
    /// Key and value are trimmed, a literal \n in a value becomes a line break, and a later line
    /// with the same key wins.
    /// </summary>
    public Dictionary<string, string> ReadDictionary()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        string line;
        while ((line = m_Reader.ReadLine()) != null)
        {
            if (line.StartsWith("//"))
                continue;
            int eq = line.IndexOf('=');
            if (eq < 0)
                continue;
            string key = line.Substring(0, eq).Trim();
            if (key.Length == 0)
                continue;
            dict[key] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
        }
        return dict;
    }
}
