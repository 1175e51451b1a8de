using UnityEngine;

/// <summary>
/// The count shown beside a dropped item on the battle screen; GameUI hands one to each DropItem.
/// </summary>
public class DropNum : MonoBehaviour
{
}
