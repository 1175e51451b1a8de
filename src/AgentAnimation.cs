using UnityEngine;

/// <summary>
/// Receives the animation events of an agent's model. An enemy's attack waits on normalHit
/// (MainGameUnity) before its damage shows: the attack clip's start event clears it and its hit
/// frame event sets it. A model whose clips carry no events leaves it true, so the damage shows
/// at once.
/// </summary>
public class AgentAnimation : MonoBehaviour
{
    public bool normalHit = true;

    // Animation event at the first frame of the attack clip.
    void AttackStart()
    {
        normalHit = false;
    }

    // Animation event at the attack clip's hit frame.
    void NormalHit()
    {
        normalHit = true;
    }
}
