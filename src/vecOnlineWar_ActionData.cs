using System.Collections;

/// <summary>
/// The actions of one online-war frame: a count, then that many OnlineWar_ActionData.
/// </summary>
public class vecOnlineWar_ActionData : ArrayList
{
    public static void Write(Packet os, vecOnlineWar_ActionData v)
    {
        os.WriteInt(v.Count);
        for (int i = 0; i < v.Count; ++i)
        {
            OnlineWar_ActionData.Write(os, (OnlineWar_ActionData)v[i]);
        }
    }

    public static void Read(Packet ins, out vecOnlineWar_ActionData v)
    {
        v = new vecOnlineWar_ActionData();
        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            OnlineWar_ActionData t;
            OnlineWar_ActionData.Read(ins, out t);
            v.Add(t);
        }
    }
}
