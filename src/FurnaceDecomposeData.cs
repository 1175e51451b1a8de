using System.Collections.Generic;

/// <summary>
/// Breaking down one piece of equipment in the guild furnace. DataManager.ParseFurnaceDecomposeData
/// reads no table, so nothing builds these yet.
/// </summary>
public class FurnaceDecomposeData
{
    public int needEnergy { get; set; }

    /// <summary>
    /// Material item ID to count given back.
    /// </summary>
    public Dictionary<int, int> MaterialMap { get; set; } = new Dictionary<int, int>();
}
