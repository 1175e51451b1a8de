/// <summary>
/// A card set (SutbelID) reached at a tier; equal by value, so it can serve as a set key.
/// </summary>
public class StumblelKeyValue
{
    public int SutbelID;
    public int Tier;

    public StumblelKeyValue(int sutbelID, int tier)
    {
        SutbelID = sutbelID;
        Tier = tier;
    }

    public override bool Equals(object obj)
    {
        StumblelKeyValue other = obj as StumblelKeyValue;
        return other != null && other.SutbelID == SutbelID && other.Tier == Tier;
    }

    public override int GetHashCode()
    {
        return SutbelID * 31 + Tier;
    }
}
