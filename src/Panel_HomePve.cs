using UnityEngine;

/// <summary>
/// The PVE home (PVEHome_Panel), whose map lists are PVEHomeNormalItem. DefaultMapType1 keeps the
/// home tab to come back to from a map: 0 normal, 1 hard, 2 events, 3 boss.
/// </summary>
public class Panel_HomePve : MonoBehaviour
{
    public static int DefaultMapType1 = 0;
}
