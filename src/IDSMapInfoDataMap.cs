using System.Collections.Generic;

/// <summary>
/// Server map info keyed by map ID, merged into the level table by DataManager.UpdateLevelData.
/// </summary>
public class IDSMapInfoDataMap : Dictionary<int, SMapInfoData>
{
}
