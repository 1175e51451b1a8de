/// <summary>
/// The server's map activity data; the client takes it in On_UpdateMapActivityData and reads
/// nothing from it.
/// </summary>
public class MapActivityDataMap
{
}
