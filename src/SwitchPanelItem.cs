/*
 * Set resets m_Tween and plays it forward with true, so every call replays the animation from its
 * start.
 */
using UnityEngine;

public class SwitchPanelItem : MonoBehaviour {

    [SerializeField]
    NGUITweener m_Tween;
    [SerializeField]
    NGUITweener m_TweenEnd;

    [SerializeField]
    bool m_Inverse = false;

    public void Set()
    {
        m_Tween.Reset();
        m_Tween.Play(true);
    }
}
