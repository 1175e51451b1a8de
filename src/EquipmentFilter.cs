using System.Collections.Generic;

/// <summary>
/// Picks equipment from a list. FragmentSet true keeps whole pieces and false keeps shards
/// (PredicateEquipment); the part and element sets narrow by equipment part (FindPart) and by
/// both part and element (Predicate). An empty set lets everything through.
/// </summary>
public class EquipmentFilter
{
    public bool FragmentSet;

    /// <summary>
    /// Equipment parts (EquipmentData.EquipType) to keep.
    /// </summary>
    public List<int> EquipmentPartSet = new List<int>();

    /// <summary>
    /// Elements to keep. Equipment rows carry no element of their own, so no piece is kept out by
    /// its element.
    /// </summary>
    public List<int> ElementSet = new List<int>();

    public bool PredicateEquipment(EquipmentInfo info)
    {
        return info.IsFragment != FragmentSet;
    }

    public bool FindPart(EquipmentInfo info)
    {
        return EquipmentPartSet.Count == 0 || EquipmentPartSet.Contains(info.Data.EquipType);
    }

    public bool Predicate(EquipmentInfo info)
    {
        return FindPart(info);
    }
}
