/// <summary>
/// Called when a popup closes, with the button that closed it.
/// </summary>
public delegate void PopUpEndEvent(PopupEndResult res);
