using UnityEngine;

/// <summary>
/// Sits on a model's animation group child: the model's clips in ClipType order, so AgentUnity can
/// ask for the clip that plays a given action.
/// </summary>
public class AnimationGroup : MonoBehaviour
{
    public enum ClipType
    {
        Clip_Idle1,
        Clip_Move1,
        Clip_Walk,
        Clip_Dash,
        Clip_Attack1,
        Clip_Attack_Summon,
        Clip_Damage1,
        Clip_Death1,
        Clip_Out,
        Clip_Cheer,
    }

    /// <summary>Indexed by ClipType; a missing entry is null.</summary>
    public AnimationClip[] clips = new AnimationClip[0];

    /// <summary>
    /// The clip's name, or an empty string when the group has no clip of that type (Animation then
    /// finds no state and plays nothing).
    /// </summary>
    public string GetClipName(ClipType type)
    {
        int index = (int)type;
        if (index < clips.Length && clips[index] != null)
        {
            return clips[index].name;
        }
        return string.Empty;
    }
}
