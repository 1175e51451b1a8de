// Stand-in for the UI toolkit's math helpers.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>
    /// Widgets have no size here, so the bounds are the point where the transform is.
    /// </summary>
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        return new Bounds(trans.position, Vector3.zero);
    }
}
