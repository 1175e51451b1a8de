// Stand-in for the UI toolkit's scroll bar: its change callback (nothing scrolls here).
using UnityEngine;

public class NGUIScrollBar : MonoBehaviour
{
    public delegate void OnScrollBarChange(NGUIScrollBar sb);

    public OnScrollBarChange onChange;
}
