// Stand-in for the UI toolkit's panel (the draw and clip root of its widgets): keeps its alpha.
using UnityEngine;

public class NGUIPanel : MonoBehaviour
{
    public float alpha = 1f;
}
