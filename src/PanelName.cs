/// <summary>
/// Panel names, used through ToString().
/// </summary>
public enum PanelName
{
    GuildHome_Panel,
    GuildHomeEmpty_Panel,
}
