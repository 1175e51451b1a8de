using UnityEngine;

/// <summary>
/// Drives an extra Animation under a model (a cape, a weapon ...) along with the main one: AgentUnity
/// calls Play with the clip type the body plays.
/// </summary>
public class AccessoryAnimation : MonoBehaviour
{
    public Animation m_Anim;

    /// <summary>
    /// Plays the accessory's clip of that type, named by an AnimationGroup on the accessory itself or,
    /// without one, by the type without its "Clip_" prefix ("Idle1", "Attack1" ...). An accessory
    /// with no such clip keeps what it plays.
    /// </summary>
    public void Play(AnimationGroup.ClipType type)
    {
        if (m_Anim == null)
        {
            return;
        }
        string clipName;
        AnimationGroup group = GetComponent<AnimationGroup>();
        if (group != null)
        {
            clipName = group.GetClipName(type);
        }
        else
        {
            clipName = type.ToString().Substring("Clip_".Length);
        }
        if (m_Anim[clipName] != null)
        {
            m_Anim.Play(clipName);
        }
    }
}
