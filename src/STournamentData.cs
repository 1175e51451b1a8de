/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class STournamentData
{
    public STournamentData()
    {
    }

    public static void Write(Packet os, STournamentData v)
    {
    }

    public static void Read(Packet ins, out STournamentData v)
    {
        v = new STournamentData();
    }
}
