/*
 * Parses JSON text with a private recursive-descent Reader that walks a single position through
 * the string, one method per value kind, and converts the result into JSONObject or JSONArray. The
 * public Deserialize methods run one Reader over the whole text and then check the kind of the
 * root value. Serializing runs the recursive Write over the object graph, choosing an output form
 * from each value's runtime type.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

/// <summary>
/// JSON text to and from JSONObject / JSONArray. Read values are strings, long (whole numbers),
/// double, bool, null, JSONObject and JSONArray, so a value's ToString gives its text (a nested
/// object or array gives its JSON).
/// </summary>
public static class JSONConvert
{
    /// <exception cref="FormatException">The text is not a JSON object.</exception>
    public static JSONObject DeserializeObject(string json)
    {
        // The as cast gives null for an array, a scalar or the literal null, so each of these
        // becomes a FormatException. Malformed text throws from the Reader before this point, and
        // a null string is read as empty, which fails as an unexpected end.
        JSONObject result = new Reader(json).ReadDocument() as JSONObject;
        if (result == null)
            throw new FormatException("JSON text is not an object");
        return result;
    }

    /// <exception cref="FormatException">The text is not a JSON array.</exception>
    public static JSONArray DeserializeArray(string json)
    {
        // Fails the same way for an object, a scalar or null as the root value.
        JSONArray result = new Reader(json).ReadDocument() as JSONArray;
        if (result == null)
            throw new FormatException("JSON text is not an array");
        return result;
    }

    public static string SerializeObject(JSONObject obj)
    {
        StringBuilder sb = new StringBuilder();
        Write(sb, obj);
        return sb.ToString();
    }

    public static string SerializeArray(JSONArray array)
    {
        StringBuilder sb = new StringBuilder();
        Write(sb, array);
        return sb.ToString();
    }

    private static void Write(StringBuilder sb, object value)
    {
        if (value == null)
        {
            sb.Append("null");
        }
        else if (value is string)
        {
            // Tested before IEnumerable because a string is also enumerable and would otherwise
            // come out as an array of characters.
            sb.Append('"').Append(JSONEncode.StrEncodeForDeserialize((string)value)).Append('"');
        }
        else if (value is bool)
        {
            sb.Append((bool)value ? "true" : "false");
        }
        else if (value is IDictionary)
        {
            // Tested before IEnumerable because dictionaries also enumerate; entries keep the
            // dictionary's own order.
            sb.Append('{');
            bool first = true;
            foreach (DictionaryEntry entry in (IDictionary)value)
            {
                if (!first)
                    sb.Append(',');
                first = false;
                // Keys are always written as strings, so an int key 5 comes out as "5".
                Write(sb, entry.Key.ToString());
                sb.Append(':');
                Write(sb, entry.Value);
            }
            sb.Append('}');
        }
        else if (value is IEnumerable)
        {
            sb.Append('[');
            bool first = true;
            foreach (object item in (IEnumerable)value)
            {
                if (!first)
                    sb.Append(',');
                first = false;
                Write(sb, item);
            }
            sb.Append(']');
        }
        else if (value is double || value is float || value is decimal)
        {
            // The round-trip format with the invariant culture keeps every digit and always uses a
            // dot, for example 0.1 stays "0.1".
            sb.Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
        }
        else if (value is IConvertible && ((IConvertible)value).GetTypeCode() >= TypeCode.SByte && ((IConvertible)value).GetTypeCode() <= TypeCode.UInt64)
        {
            // The type codes SByte to UInt64 cover the integer types only; char and bool are
            // outside this range, and bool is caught earlier.
            sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
        else
        {
            // Anything else, such as a char or a DateTime, is written as its ToString text in
            // quotes.
            Write(sb, value.ToString());
        }
    }

    private class Reader
    {
        private readonly string m_Text;
        /// <summary>
        /// Index of the next unread character; every Read method starts at it and leaves it just
        /// past what it consumed.
        /// </summary>
        private int m_Pos;

        public Reader(string text)
        {
            m_Text = text ?? string.Empty;
        }

        public object ReadDocument()
        {
            object value = ReadValue();
            SkipSpace();
            // Rejects anything but whitespace after the root value, for example the x in "{}x".
            if (m_Pos != m_Text.Length)
                throw Error("text after the end");
            return value;
        }

        private object ReadValue()
        {
            SkipSpace();
            if (m_Pos >= m_Text.Length)
                throw Error("unexpected end");
            char c = m_Text[m_Pos];
            if (c == '{')
                return ReadObject();
            if (c == '[')
                return ReadArray();
            if (c == '"')
                return ReadString();
            if (c == '-' || (c >= '0' && c <= '9'))
                return ReadNumber();
            // Match advances only on a full match, so a failed try leaves the position for the
            // next word.
            if (Match("true"))
                return true;
            if (Match("false"))
                return false;
            if (Match("null"))
                return null;
            throw Error("unexpected character '" + c + "'");
        }

        private JSONObject ReadObject()
        {
            JSONObject obj = new JSONObject();
            // Steps over the '{' that ReadValue saw.
            m_Pos++;
            SkipSpace();
            if (Peek() == '}')
            {
                m_Pos++;
                return obj;
            }
            while (true)
            {
                SkipSpace();
                // After a comma a key must follow, so a trailing comma as in {"a":1,} fails here.
                if (Peek() != '"')
                    throw Error("expected a key");
                string key = ReadString();
                SkipSpace();
                Expect(':');
                // Each value is read recursively, so nesting depth is limited only by the call
                // stack.
                obj[key] = ReadValue();
                SkipSpace();
                if (Peek() == ',')
                {
                    m_Pos++;
                    continue;
                }
                Expect('}');
                return obj;
            }
        }

        private JSONArray ReadArray()
        {
            JSONArray array = new JSONArray();
            // Steps over the '['; a trailing comma fails later, when ReadValue meets ']' as an
            // unexpected character.
            m_Pos++;
            SkipSpace();
            if (Peek() == ']')
            {
                m_Pos++;
                return array;
            }
            while (true)
            {
                // The base Add: values read are kept as read.
                ((System.Collections.Generic.List<object>)array).Add(ReadValue());
                SkipSpace();
                if (Peek() == ',')
                {
                    m_Pos++;
                    continue;
                }
                Expect(']');
                return array;
            }
        }

        private string ReadString()
        {
            StringBuilder sb = new StringBuilder();
            // Starts on the opening quote and returns just past the closing one.
            m_Pos++;
            while (true)
            {
                if (m_Pos >= m_Text.Length)
                    throw Error("unterminated string");
                char c = m_Text[m_Pos++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (m_Pos >= m_Text.Length)
                    throw Error("unterminated string");
                char e = m_Text[m_Pos++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        // Needs four more characters; int.Parse throws FormatException if they are
                        // not hex digits, and a surrogate pair arrives as two separate escapes.
                        if (m_Pos + 4 > m_Text.Length)
                            throw Error("bad \\u escape");
                        sb.Append((char)int.Parse(m_Text.Substring(m_Pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        m_Pos += 4;
                        break;
                    // Any other escaped character is kept as it is, which covers \", \\ and \/.
                    default: sb.Append(e); break;
                }
            }
        }

        private object ReadNumber()
        {
            int start = m_Pos;
            // Takes the longest run of number characters without checking its shape, so malformed
            // runs are left to the parses below.
            while (m_Pos < m_Text.Length && "+-0123456789.eE".IndexOf(m_Text[m_Pos]) >= 0)
                m_Pos++;
            string number = m_Text.Substring(start, m_Pos - start);
            long whole;
            // Whole numbers come back as long, for example "42" gives 42L. Text with a dot or
            // exponent such as "1e3", or a value too large for long, fails here and is read as a
            // double.
            if (long.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
                return whole;
            double real;
            if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                return real;
            // Runs neither parse accepts, such as a lone "-", end here.
            throw Error("bad number " + number);
        }

        private bool Match(string word)
        {
            if (string.CompareOrdinal(m_Text, m_Pos, word, 0, word.Length) != 0)
                return false;
            m_Pos += word.Length;
            return true;
        }

        private void Expect(char c)
        {
            if (Peek() != c)
                throw Error("expected '" + c + "'");
            m_Pos++;
        }

        private char Peek()
        {
            // Returns '\0' at the end of the text, so Expect and the key check throw there instead
            // of going past the end.
            return m_Pos < m_Text.Length ? m_Text[m_Pos] : '\0';
        }

        private void SkipSpace()
        {
            while (m_Pos < m_Text.Length && char.IsWhiteSpace(m_Text[m_Pos]))
                m_Pos++;
        }

        private FormatException Error(string what)
        {
            // The message carries the position at which the error was found, to help find the bad
            // spot in the text.
            return new FormatException("JSON: " + what + " at " + m_Pos);
        }
    }
}
