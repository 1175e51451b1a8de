/// <summary>
/// Which button closed a popup. The callers know the affirmative button under many names; all of
/// them are the same value.
/// </summary>
public enum PopupEndResult
{
    OK = 0,
    Ok = OK,
    E_OK = OK,
    EPER_OK = OK,
    EPopWnd_Ok = OK,
    PER_Ok = OK,
    POPUP_OK = OK,
    PopupEndResult_OK = OK,
    PopupResult_OK = OK,
    PopupEndResult_Yes = OK,
    Yes = OK,
    Confirm = OK,
    confirm = OK,
    Affirm = OK,
    // The left button of a two-button popup is the affirmative one.
    PER_LEFT = OK,
    // The other button (cancel, or the timeout of a waiting popup).
    Cancel = 1,
}
