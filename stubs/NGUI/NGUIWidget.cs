// Stand-in for the UI toolkit's base widget: keeps its colour and alpha.
using UnityEngine;

public class NGUIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    // Sizes a widget to its image's pixels; there is no layout here.
    public virtual void MakePixelPerfect()
    {
    }
}
