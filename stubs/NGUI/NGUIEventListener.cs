// Stand-in for the UI toolkit's event listener: the click callback type.
using UnityEngine;

public class NGUIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
}
