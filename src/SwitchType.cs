/// <summary>
/// How PanelManagerCtrl.BringIn switches to a panel.
/// </summary>
public enum SwitchType
{
    None,
    Fade,
    Move,
}
