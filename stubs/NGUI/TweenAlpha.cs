// Stand-in for the UI toolkit's alpha tween (of the object's panel, or else of its first widget).
using UnityEngine;

/// <summary>
/// Sample sets only the exact from or to alpha, unlike the toolkit's tween, which blends between
/// them over duration.
/// </summary>
public class TweenAlpha : NGUITweener
{
    public float from = 1f;

    public float to = 1f;

    public float alpha
    {
        get
        {
            NGUIPanel panel = GetComponent<NGUIPanel>();
            if (panel != null)
                return panel.alpha;
            NGUIWidget widget = GetComponentInChildren<NGUIWidget>();
            return widget != null ? widget.alpha : 0f;
        }
        set
        {
            NGUIPanel panel = GetComponent<NGUIPanel>();
            if (panel != null)
            {
                panel.alpha = value;
                return;
            }
            NGUIWidget widget = GetComponentInChildren<NGUIWidget>();
            if (widget != null)
                widget.alpha = value;
        }
    }

    protected override void Sample(bool atEnd)
    {
        alpha = atEnd ? to : from;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.alpha;
        comp.to = alpha;
        comp.ApplyIfInstant();
        return comp;
    }
}
