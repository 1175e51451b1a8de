// Stand-in for the Facebook SDK's call result.
public class FBResult
{
    public FBResult(string text, string error)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }

    /// <summary>
    /// Null when the call succeeded.
    /// </summary>
    public string Error { get; private set; }
}
