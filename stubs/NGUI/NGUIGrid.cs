// Stand-in for the UI toolkit's grid: Reposition lays the active children out by name, one cell apart in a row.
using System.Collections.Generic;
using UnityEngine;

public class NGUIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public float cellHeight = 200f;

    public void Reposition()
    {
        List<Transform> list = NGUITools.ActiveChildrenByName(transform);
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            t.localPosition = new Vector3(i * cellWidth, 0f, t.localPosition.z);
        }
    }
}
