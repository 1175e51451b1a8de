using UnityEngine;

/// <summary>
/// Marks a place in the battle scene where an agent enters; its transform is the spot.
/// </summary>
public class SpawnPointUnity : MonoBehaviour
{
}
