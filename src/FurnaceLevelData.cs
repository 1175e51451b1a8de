/// <summary>
/// A guild furnace level. DataManager.ParseFurnaceLevelData reads no table, so FurnaceLevelData
/// stays empty and nothing builds these yet.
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
