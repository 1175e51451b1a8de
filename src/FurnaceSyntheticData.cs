using System.Collections.Generic;

/// <summary>
/// Making one piece of equipment in the guild furnace: one row of Furnace.Synthetic, keyed by the
/// equipment ID: columns 0 Id, 1 Time, 2 needEnergy, 3 MaterialMap and 4 GuildMaterialMap (both
/// "itemID:count;itemID:count"). Filled by DataManager.ParseFurnaceSyntheticData.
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
