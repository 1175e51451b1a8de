/// <summary>
/// isGot of a seven-days reward entry: 0 not yet taken.
/// </summary>
public enum ToggleDayState
{
    NoGot = 0,
}
