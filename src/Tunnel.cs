using UnityEngine;

/// <summary>
/// One stretch of the battle map, a wave's stage. A new tunnel is placed length further along +z
/// than the last; the camera rig moves to startPosition for the wave.
/// </summary>
public class Tunnel : MonoBehaviour
{
    public float length;

    public Transform startPosition;
}
