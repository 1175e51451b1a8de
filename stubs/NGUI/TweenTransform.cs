// Stand-in for the UI toolkit's tween from one transform's placement to another's.
using UnityEngine;

public class TweenTransform : NGUITweener
{
    public Transform from;

    public Transform to;

    protected override void Sample(bool atEnd)
    {
        Transform src = atEnd ? to : from;
        // "from" may be this object's own transform, which then stays where it is.
        if (src == null || src == transform)
            return;
        transform.position = src.position;
        transform.rotation = src.rotation;
        transform.localScale = src.localScale;
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = Begin<TweenTransform>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.ApplyIfInstant();
        return comp;
    }
}
