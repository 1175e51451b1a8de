// Stand-in for the UI toolkit's local position tween.
using UnityEngine;

/// <summary>
/// The position jumps to from or to, where the toolkit's tween interpolates.
/// </summary>
public class TweenPosition : NGUITweener
{
    public Vector3 from;

    public Vector3 to;

    protected override void Sample(bool atEnd)
    {
        transform.localPosition = atEnd ? to : from;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        comp.ApplyIfInstant();
        return comp;
    }
}
