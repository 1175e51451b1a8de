/// <summary>
/// The boss model of a guild PvE level; guild levels are rows of the same level table.
/// </summary>
public class GuildLevelOnCreateCard : PveLevelCreateCard
{
}
