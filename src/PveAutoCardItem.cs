using UnityEngine;

/// <summary>
/// The auto-team part of the PVE level screen; Panel_PveLevel only holds it and calls nothing on
/// it.
/// </summary>
public class PveAutoCardItem : MonoBehaviour
{
}
