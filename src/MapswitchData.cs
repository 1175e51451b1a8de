/// <summary>
/// One row of mapswitch.Sheet1. Column 0 is the map ID; the client reads nothing else.
/// </summary>
public class MapswitchData
{
    public MapswitchData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
    }

    public int ID { get; private set; }
}
