public static class RFC3986Encoder
{
    /// <summary>
    /// Percent-encodes every character but the RFC 3986 unreserved ones (letters, digits and
    /// "-._~"), as UTF-8, for mailto: and sms: links.
    /// </summary>
    public static string Encode(string text)
    {
        return System.Uri.EscapeDataString(text ?? string.Empty);
    }
}
