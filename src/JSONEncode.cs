using System.Text;

/// <summary>
/// String escaping for JSON text: what JSONConvert writes between the quotes of a string value, so
/// that reading the text back gives the same string.
/// </summary>
public static class JSONEncode
{
    /// <summary>Escapes backslashes, quotes and control characters.</summary>
    public static string StrEncodeForDeserialize(string text)
    {
        StringBuilder sb = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '"': sb.Append("\\\""); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                default:
                    if (c < ' ')
                        sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }
}
