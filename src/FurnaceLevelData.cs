/// <summary>
/// One row of Furnace.Level, keyed by the level: columns 0 Level, 1 needTime, 2 UnlockDeComposeEquip
/// and 3 UnlockComposeEquip (comma-separated equipment IDs). Filled by DataManager.ParseFurnaceLevelData.
/// </summary>
public class FurnaceLevelData
{
    /// <summary>
    /// Minutes the upgrade to this level takes.
    /// </summary>
    public int needTime { get; set; }

    /// <summary>
    /// Equipment IDs this level lets the furnace break down.
    /// </summary>
    public vectorInt UnlockDeComposeEquip { get; set; } = new vectorInt();

    /// <summary>
    /// Equipment IDs this level lets the furnace make.
    /// </summary>
    public vectorInt UnlockComposeEquip { get; set; } = new vectorInt();
}
