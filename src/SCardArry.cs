/// <summary>
/// Wraps a single CardArrayMap in carArray, so its Write and Read only delegate to the map's own
/// serialization.
/// </summary>
public class SCardArry
{
    public CardArrayMap carArray;

    public SCardArry()
    {
        carArray = new CardArrayMap();
    }

    public static void Write(Packet os, SCardArry v)
    {
        CardArrayMap.Write(os, v.carArray);
    }

    public static void Read(Packet ins, out SCardArry v)
    {
        v = new SCardArry();
        CardArrayMap.Read(ins, out v.carArray);
    }
}
