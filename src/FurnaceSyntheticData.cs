using System.Collections.Generic;

/// <summary>
/// Making one piece of equipment in the guild furnace. DataManager.ParseFurnaceSyntheticData reads
/// no table, so nothing builds these yet.
/// </summary>
public class FurnaceSyntheticData
{
    /// <summary>
    /// Minutes the making takes.
    /// </summary>
    public int Time { get; set; }

    public int needEnergy { get; set; }

    /// <summary>
    /// Material item ID to count, from the player.
    /// </summary>
    public Dictionary<int, int> MaterialMap { get; set; } = new Dictionary<int, int>();

    /// <summary>
    /// Material item ID to count, from the guild.
    /// </summary>
    public Dictionary<int, int> GuildMaterialMap { get; set; } = new Dictionary<int, int>();
}
