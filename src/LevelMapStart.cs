using System.Collections;
using UnityEngine;

/// <summary>
/// The level map's start (Menu_PveLevel), on the map's camera "LevelCameraMain": once the level
/// panel (or the lost island's or the guild's, when the camera is theirs) has laid out its areas,
/// the camera is set on them and zooms in onto the big map (InitCamera, StartCamera).
/// </summary>
public class LevelMapStart : MonoBehaviour
{
    IEnumerator Start()
    {
        // The panel makes its areas in its own Start.
        yield return null;
        Panel_LostIslandLevel island = GetComponentInParent<Panel_LostIslandLevel>();
        Panel_GuildLevel guild = GetComponentInParent<Panel_GuildLevel>();
        if (island != null)
        {
            island.InitCamera();
            island.StartCamera();
        }
        else if (guild != null)
        {
            guild.InitCamera();
            guild.StartCamera();
        }
        else if (Panel_PveLevel.Instance != null)
        {
            Panel_PveLevel.Instance.InitCamera();
            Panel_PveLevel.Instance.StartCamera();
        }
    }
}
