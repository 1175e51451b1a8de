/// <summary>
/// The server's map activity data; the client takes it in On_UpdateMapActivityData and reads
/// nothing from it, so it goes on the wire empty.
/// </summary>
public class MapActivityDataMap
{
    public static void Write(Packet os, MapActivityDataMap v)
    {
    }

    public static void Read(Packet ins, out MapActivityDataMap v)
    {
        v = new MapActivityDataMap();
    }
}
