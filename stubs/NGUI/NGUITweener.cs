// Stand-in for the UI toolkit's tween base: a playing tween jumps to its end on its next update and reports finished.
using UnityEngine;

public class NGUITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
    }

    public enum Style
    {
        Once,
        PingPong,
    }

    public delegate void OnFinished(NGUITweener tween);

    public Method method = Method.Linear;

    public Style style = Style.Once;

    public float duration = 1f;

    public OnFinished onFinished;

    bool m_Forward = true;

    /// <summary>
    /// Applies the end of the current direction. A Once tween then stops and calls onFinished;
    /// a PingPong tween never finishes.
    /// </summary>
    protected void Update()
    {
        Sample(m_Forward);
        if (style != Style.Once)
            return;
        enabled = false;
        if (onFinished != null)
            onFinished(this);
    }

    public void Play(bool forward)
    {
        m_Forward = forward;
        enabled = true;
    }

    /// <summary>
    /// Back to the start of the current direction.
    /// </summary>
    public void Reset()
    {
        Sample(!m_Forward);
    }

    /// <summary>
    /// Applies the "to" value (atEnd) or the "from" value.
    /// </summary>
    protected virtual void Sample(bool atEnd)
    {
    }

    protected static T Begin<T>(GameObject go, float duration) where T : NGUITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
            comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.m_Forward = true;
        comp.style = Style.Once;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }

    /// <summary>
    /// A zero-length tween is applied at once and does not call onFinished.
    /// </summary>
    protected void ApplyIfInstant()
    {
        if (duration > 0f)
            return;
        Sample(true);
        enabled = false;
    }
}
