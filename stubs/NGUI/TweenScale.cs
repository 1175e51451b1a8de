// Stand-in for the UI toolkit's local scale tween.
using UnityEngine;

/// <summary>
/// The scale jumps to from or to, where the toolkit's tween interpolates.
/// </summary>
public class TweenScale : NGUITweener
{
    public Vector3 from = Vector3.one;

    public Vector3 to = Vector3.one;

    protected override void Sample(bool atEnd)
    {
        transform.localScale = atEnd ? to : from;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        comp.ApplyIfInstant();
        return comp;
    }
}
