using System.Collections.Generic;

/// <summary>
/// Breaking down one piece of equipment in the guild furnace: one row of Furnace.Decompose, keyed by
/// the equipment ID: columns 0 Id, 1 needEnergy, 2 MaterialMap ("itemID:count;itemID:count").
/// Filled by DataManager.ParseFurnaceDecomposeData.
/// </summary>
public class FurnaceDecomposeData
{
    public int needEnergy { get; set; }

    /// <summary>
    /// Material item ID to count given back.
    /// </summary>
    public Dictionary<int, int> MaterialMap { get; set; } = new Dictionary<int, int>();
}
